// The document manager through v13 (Project.DocMngr) and v12 (the host's docMngr).
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class DocMngrTests : ClientTest
{
    /// <summary>
    /// Writes the content into a file in the test's work directory and returns its full path.
    /// </summary>
    private string File(string name, string content)
    {
        var path = Path.Combine(WorkDir, name);
        System.IO.File.WriteAllText(path, content);
        return path;
    }

    /// <summary>
    /// Shared script start: the v13 document manager, the current Adressen record (A1) and its
    /// relation AdressenDokumente.
    /// </summary>
    private const string Setup = """
        var p = cRM.CurrentProject, dm = p.DocMngr;
        var view = p.OpenNewViewByName("Adressen", ""), adr = view.CurrentRecord;
        var rel = view.Config.Relations.ItemByName("AdressenDokumente");
        """;

    [Fact]
    public void Appends_a_file_as_document_of_the_related_record()
    {
        var file = File("Angebot.pdf", "Angebot 4711");
        var result = Js(Setup + $$"""
            var ok = dm.AppendFile(adr, rel, "{{file}}", "F");
            var d2 = dm.AppendFileExt2("Adressen", "A2", "AdressenDokumente", "{{file}}", "SAngebot an Schmidt");
            var d3 = docMngr.AppendFileExt(adr, rel, "{{file}}", "X");
            [ok, d2.GetContentsByName("AdressID"), d2.GetContentsByName("Beschreibung"), d2.GetContentsByName("Dateiname"),
             d3.GetContentsByName("AdressID"), d3.GetContentsByName("Beschreibung"), dm.LastError.ErrorCode].join("|");
            """);
        // AppendFileExt2 finds A2 by view and ID and stores 'Angebot an Schmidt' from 'SAngebot an
        // Schmidt'; the v12 call with X stores the extension pdf as the description; LastError
        // ends at 0.
        Assert.Equal("true|A2|Angebot an Schmidt|Angebot.pdf|A1|pdf|0", result);
        // AppendFile and the v12 AppendFileExt both attached a document to A1, which gives two.
        Assert.Equal(2, Project.OpenNewViewByName("Dokumente", "AdressID=A1").CurrentRecordSet.RecCount);
        var document = Project.OpenNewViewByName("Dokumente", "Beschreibung=Angebot").CurrentRecord;
        Assert.Equal("A1", document.GetContentsByName("AdressID"));
        // Inhalt holds the file's bytes, here the UTF-8 encoding of the written text.
        Assert.Equal(System.Text.Encoding.UTF8.GetBytes("Angebot 4711"), (byte[])document.GetContentsValueByName("Inhalt"));
    }

    [Fact]
    public void A_file_that_cannot_be_appended_gives_false_or_null_and_LastError()
    {
        var missing = Path.Combine(WorkDir, "fehlt.pdf");
        var file = File("da.txt", "x");
        var result = Js(Setup + $$"""
            var e13 = dm.AppendFile(adr, rel, "{{missing}}", "C") ? null : dm.LastError;
            var r12 = docMngr.AppendFileExt(adr, rel, "{{missing}}", "C"), e12 = docMngr.LastError;
            [e13.ErrorCode, e13.NativeErrorCode, e13.ErrorAppendix, e13.ErrorText, r12, e12.NativeErrorCode,
             dm.AppendFileExt(adr, rel, "{{file}}", "Q"), dm.LastError.NativeErrorCode,
             dm.AppendFileExt2("Adressen", "A9", "AdressenDokumente", "{{file}}", "C"), dm.LastError.ErrorText,
             dm.AppendFileExt2("Kontakte", "K1", "AdressenDokumente", "{{file}}", "C"), dm.LastError.ErrorText].join("|");
            """);
        // The unchecked cast turns 0x80070002, which exceeds int.MaxValue, into the negative int
        // the script sees; join renders the null results of the failed calls as empty fields.
        Assert.Equal($"{unchecked((int)0x80070002)}|2|{missing}|Die Datei '{missing}' wurde nicht gefunden.||2||87|"
                     + "|Der Datensatz 'A9' der Ansicht 'Adressen' existiert nicht mehr."
                     + "||Die Relation 'AdressenDokumente' gehört nicht zur Ansicht 'Kontakte'.", result);
        // Every call failed, so no document row was stored.
        Assert.Equal(0, Project.OpenNewViewByName("Dokumente", "").CurrentRecordSet.RecCount);
    }
}
