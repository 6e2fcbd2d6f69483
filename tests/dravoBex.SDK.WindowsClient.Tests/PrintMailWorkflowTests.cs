// Printing and reports from templates, mail from records, workflows and the schema cache.
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class PrintMailWorkflowTests : ClientTest
{
    /// <summary>
    /// Writes a file into the work directory and returns its path.
    /// </summary>
    private string Write(string name, string text)
    {
        var path = Path.Combine(WorkDir, name);
        File.WriteAllText(path, text);
        return path;
    }

    private string Read(string name) => File.ReadAllText(Path.Combine(WorkDir, name));

    [Fact]
    public void J24_prints_records_and_instant_reports_rendered_from_templates()
    {
        // Card template whose bracketed field names are replaced by the record's contents.
        var card = Write("karte.txt", "[Firma] ([Ort])\n");
        // Taken by EditReportTemplate, which writes it over the card template that PrintCard uses
        // afterwards.
        Client.UserAnswers.Enqueue("[Firma]: [Telefon]\n");
        var result = Js($$"""
            var p = cRM.CurrentProject, view = p.OpenNewViewByName("Adressen", "Land=DE"), rs = view.CurrentRecordSet, w = "{{WorkDir}}/";
            rs.MoveLast();
            var out = [rs.PrintReport("", "{{card}}", true, false, w + "alle.txt"), rs.PrintLabel("", "{{card}}", true, true, w + "eine.txt", false)];
            view.EditReportTemplate("{{card}}");
            out.push(rs.CurrentRecord.PrintCard("", "{{card}}", true, w + "karte.out"), rs.PrintCard("", w + "fehlt.txt", true, false, w + "x.txt"),
                p.ExecuteInstantReportByName("", w + "liste.txt", "Adressliste"), p.ExecuteInstantReportByDescription("", w + "kontakte.txt", "Kontakte mit Datum und Betreff", true),
                p.ExecuteInstantReportByName("", w + "x.txt", "Gibt es nicht"), rs.ExecuteInstantReportByName("Kontaktliste"), rs.ExecuteInstantReportByName("Adressliste"));
            out.join("|");
            """);
        // Both print calls succeed, the card with the missing template fails, two instant reports
        // succeed, the unknown report and Kontaktliste on the address set fail, and Adressliste
        // succeeds.
        Assert.Equal("true|true|true|false|true|true|false|false|true", result);
        Assert.Equal("Müller GmbH (München)\nSchmidt AG (Berlin)\n", Read("alle.txt"));
        Assert.Equal("Schmidt AG (Berlin)\n", Read("eine.txt"));
        Assert.Equal("Schmidt AG: +49 30 987654\n", Read("karte.out"));
        Assert.Equal("Müller GmbH, 80331 München: +49 89 123456\nSchmidt AG, 10115 Berlin: +49 30 987654\n", Read("liste.txt"));
        Assert.Equal("03.11.2026 10:00:00 Angebot (A1)", Read("kontakte.txt").Split('\n')[0]);
        // Neither failing call that targeted x.txt left a file behind.
        Assert.False(File.Exists(Path.Combine(WorkDir, "x.txt")));
        // The record-set report opens a preview whose Shown entry lists Vorschau, the report name
        // and a file with the same text as liste.txt.
        var preview = Client.Shown.Last().Split('|');
        Assert.Equal(["Vorschau", "Adressliste"], preview.Take(2));
        Assert.Equal(Read("liste.txt"), File.ReadAllText(preview[2]));
    }

    [Fact]
    public void J25_mails_records_filled_from_templates_and_tags_the_sent_and_failed_ones()
    {
        // Mail template with the subject on its first line and the body after it.
        var template = Write("mail.txt", "Angebot fuer [Firma]\nHallo [Vorname] [Name] in [Ort]\n");
        var attachment = Write("anlage.txt", "Anlage");
        // EditMailTemplate writes the first answer over the template; 1, 2 and 1 then answer the
        // three mail dialogs at the end, which the test expects to give true, false and true.
        Client.UserAnswers.Enqueue("Neu fuer [Firma]\n[PLZ]");
        foreach (var answer in new object[] { 1, 2, 1 }) Client.UserAnswers.Enqueue(answer);
        var result = Js($$"""
            var p = cRM.CurrentProject, view = p.OpenNewViewByName("Adressen", ""), rs = view.CurrentRecordSet, w = "{{WorkDir}}/";
            var bad = rs.CurrentRecord; bad.SetContentsByName("EMail", "kaputt at example"); bad.Save();
            var none = rs.NewRecord(); none.SetContentsByName("ID", "A9"); none.SetContentsByName("Firma", "Ohne Adresse"); none.Save();
            rs.MoveNext(); var a2 = rs.CurrentRecord;
            var out = [rs.SendBulkMail("{{template}}", w + "fehler", true, w + "gesendet.txt"), a2.GetRecordRefDescription(), a2.SaveRecordRef(w + "verweis.txt"),
                a2.SendRecordRef("chef@example.org", "Verweis", "Siehe:"), a2.SendSingleMail(w + "fehlt.txt"), a2.SendMailDirect("x@example.org", "x", "y", w + "fehlt.txt"),
                a2.SendMailDirect("", "x", "y", ""), a2.SendMailDirect("keine Adresse", "x", "y", ""), bad.SendSingleMail("{{template}}"), rs.SendBulkMail(w + "fehlt.txt", w + "fehler2")];
            view.EditMailTemplate("{{template}}");
            out.push(a2.SendSingleMailDialog("{{template}}", "{{attachment}}"), rs.SendMailDialog("x@example.org", "Nein", "abgebrochen"),
                rs.SendMAPIMail("y@example.org", "Ja", "bestaetigt", "", 0));
            out.join("|");
            """);
        // SendBulkMail gives false because A1's broken address and A9, which has no address, fail
        // while A2 and A3 are sent. The single sends with a missing file, an empty or invalid
        // address or the broken address, and the bulk send with a missing template, all give
        // false.
        Assert.Equal("false|Adressen: Schmidt AG|true|true|false|false|false|false|false|false|true|false|true", result);
        // The sent and failed record IDs go to the files named in the call, and the failure file
        // gets .txt appended.
        Assert.Equal(["A2", "A3"], File.ReadAllLines(Path.Combine(WorkDir, "gesendet.txt")));
        Assert.Equal(["A1", "A9"], File.ReadAllLines(Path.Combine(WorkDir, "fehler.txt")));
        Assert.Equal("Beispiel\tAdressen\tAdressen\tID\tA2\tAdressen: Schmidt AG", Read("verweis.txt"));
        Assert.Equal("Neu fuer [Firma]\n[PLZ]", Read("mail.txt"));
        // Five mails reach the Mail folder: A2 and A3 from the bulk send, the record reference,
        // the single mail dialog and the MAPI mail; the dialog answered with 2 sent nothing.
        var mails = Directory.GetFiles(Path.Combine(Client.AppDir, "Mail")).Select(File.ReadAllText).ToList();
        Assert.Equal(5, mails.Count);
        Assert.Contains(mails, m => m.Contains("To: sabine@schmidt.example") && m.Contains("Subject: Angebot fuer Schmidt AG") && m.Contains("Hallo Sabine Schmidt in Berlin"));
        Assert.Contains(mails, m => m.Contains("Subject: Neu fuer Schmidt AG") && m.Contains("10115") && m.Contains("anlage.txt"));
        Assert.Contains(mails, m => m.Contains("To: chef@example.org") && m.Contains("Siehe:\r\nBeispiel\tAdressen\tAdressen\tID\tA2\tAdressen: Schmidt AG"));
    }

    [Fact]
    public void J29_runs_workflow_files_on_the_project_data_and_writes_the_schema_cache()
    {
        // Two statements: the update hits both DE addresses and the insert adds contact K9 for A3.
        var workflow = Write("ablauf.sql", "UPDATE Adressen SET Ort = 'Passau' WHERE Land = 'DE';\nINSERT INTO Kontakte (ID, AdressID, Betreff) VALUES ('K9', 'A3', 'Ablauf');");
        var result = Js($$"""
            var p = cRM.CurrentProject;
            [p.ExecuteWorkflowByFilename("{{workflow}}"), p.ExecuteWorkflowByFilename("{{WorkDir}}/fehlt.sql"), p.OpenNewViewByName("Adressen", "Ort=Passau").CurrentRecordSet.RecCount,
             p.OpenNewViewByName("Kontakte", "AdressID=A3").CurrentRecord.GetContentsByName("Betreff"), p.CreateSchemaCache(true),
             cRM.GetIniProfileString("Adressen", "Umsatz", "", p.ProjectDir + "/SchemaCache.ini"), cRM.GetIniProfileString("Kontakte", "Datum", "", p.ProjectDir + "/SchemaCache.ini")].join("|")
            """);
        // The missing workflow file gives false; the schema cache records the column types per
        // table, read back as INI entries.
        Assert.Equal("true|false|2|Ablauf|true|DECIMAL(12,2)|DATETIME", result);
        // ProjectDir resolves to the work directory, which is where the cache file is read.
        Assert.Equal(["[Adressen]", "[Kontakte]", "[Dokumente]"], File.ReadAllLines(Path.Combine(WorkDir, "SchemaCache.ini")).Where(l => l.StartsWith("[")));
    }
}
