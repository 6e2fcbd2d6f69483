/*
 * Checks single-record operations through scripts: writing fields by value, formula and file,
 * saving and re-reading, favourites and history, locking, deletion and relational links. The Open
 * script defines fresh(view, filter), which opens a new view on each call, so values are read back
 * through a separately opened view rather than the record object that wrote them. Functions
 * defined there remain available to later Js calls in the same test, and the error checks rely on
 * this.
 */
using Microsoft.ClearScript;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class RecordTests : ClientTest
{
    /// <summary>
    /// filter || "" turns a missing argument into an empty filter.
    /// </summary>
    private const string Open = """
        var p = cRM.CurrentProject;
        function fresh(view, filter) { return p.OpenNewViewByName(view, filter || "").CurrentRecordSet; }
        """;

    [Fact]
    public void Edits_saves_and_deletes_records_read_back_from_the_database()
    {
        // A small binary file is written so the Bild field can be stored from a file and exported
        // again for a byte comparison.
        var picture = Path.Combine(WorkDir, "bild.png");
        File.WriteAllBytes(picture, [137, 80, 78, 71, 0, 255]);
        // Trace: JavaScript months count from zero, so new Date(1990, 4, 17) reads back as
        // 17.05.1990. substr([Firma], 1, 3) gives Neu, and the formula doubles 99.5 to 199.0.
        // Notiz is set to null, so its value joins as empty and exporting it to a file returns
        // false. The direct SQL filter asks for exactly one favourites row despite two
        // AddToFavorites calls. After the new record and all DE rows are deleted, one address and
        // no contacts remain.
        var result = Js(Open + $$"""
            var rs = fresh("Adressen"), rec = rs.NewRecord();
            rec.SetContentsByName("Firma", "Neu & Co"); rec.SetContentsValueByName("Umsatz", 99.5); rec.SetContentsValueByName("Geburtstag", new Date(1990, 4, 17));
            rec.SetContentsValueByFormula("Notiz", "[Firma] || ': ' || ([Umsatz] * 2)"); rec.SetContentsByFormula("Name", "substr([Firma], 1, 3)");
            var fromFile = rec.SetContentsByNameFromFile("Bild", "{{picture}}");
            var saved = rec.Save(), id = rec.GetContentsByName("ID");
            var back = fresh("Adressen", "ID=" + id).CurrentRecord;
            back.SetContentsByNameToNull("Notiz"); back.Save();
            var again = fresh("Adressen", "ID=" + id).CurrentRecord;
            var out = [fromFile, saved, again.GetContentsByName("Firma"), again.GetContentsValueByName("Umsatz"), again.GetContentsByName("Geburtstag"),
                again.GetContentsByName("Name"), back.GetContentsByFormula("[Firma] || ': ' || ([Umsatz] * 2)"), again.GetContentsValueByName("Notiz"),
                again.GetContentsByNameToFile("Bild", "{{picture}}.out"), again.GetContentsByNameToFile("Notiz", "{{picture}}.txt")];
            out.push(again.AddToFavorites(), again.AddToFavorites(), again.AddToHistory(),
                fresh("Adressen").SetFilterDirectSQL("SELECT ID FROM Adressen WHERE (SELECT COUNT(*) FROM sys_favorites WHERE recordkey = ID AND user = 'admin') = 1"
                    + " AND (SELECT COUNT(*) FROM sys_history WHERE recordkey = ID AND user = 'admin') = 1"));
            var de = fresh("Adressen", "Land=DE");
            out.push(again.Delete(), de.DeleteAllRecords(), fresh("Adressen").RecCount, fresh("Adressen", "ID=" + id).RecCount, fresh("Kontakte").RecCount);
            out.join("|");
            """);
        Assert.Equal("true|true|Neu & Co|99.5|17.05.1990|Neu|Neu & Co: 199.0||true|false|true|true|true|true|true|true|1|0|0", result);
        // The Bild field returns the file's bytes unchanged.
        Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(picture + ".out"));
    }

    [Fact]
    public void A_lock_is_held_by_one_record_object_until_it_unlocks()
    {
        // mine and other are two record objects for the same row, and the lock belongs to the
        // object that took it. Lock(true) returns false, and plain Lock() succeeds. From then on
        // other cannot lock, edit, delete or unlock. Its Save and Delete fail while mine saves, so
        // the row ends as Passau. Once mine unlocks, other can take the lock.
        var result = Js(Open + """
            var rs = fresh("Adressen", "ID=A1"), mine = rs.CurrentRecord, other = rs.CurrentRecord;
            var out = [mine.Lock(true), mine.Lock(), other.Lock(), other.Editable, other.Deletable, mine.Editable, other.Unlock()];
            other.SetContentsByName("Ort", "Augsburg"); mine.SetContentsByName("Ort", "Passau");
            out.push(other.Save(), other.Delete(), mine.Save(), mine.Unlock(), other.Lock(), fresh("Adressen", "ID=A1").CurrentRecord.GetContentsByName("Ort"));
            out.join("|");
            """);
        Assert.Equal("false|true|false|false|false|true|false|false|false|true|true|true|Passau", result);
    }

    [Fact]
    public void Relational_record_sets_and_appends_follow_the_relation()
    {
        // RelationalAppend links K3 to A1 and raises A1's contacts from 2 to 3.
        // RelationalAppendDirect moves it to A2, so A1 drops back to 2. Renaming K3 to K9 keeps
        // its AdressID. Deleting A2 leaves 2 contacts, so K9 is removed along with its address.
        var result = Js(Open + """
            var a1 = fresh("Adressen", "ID=A1").CurrentRecord;
            var contacts = fresh("Kontakte", "ID=K3");
            var out = [a1.GetRelationalRecordSet("AdressenKontakte").RecCount, contacts.RelationalAppend("AdressenKontakte")];
            out.push(contacts.CurrentRecord.GetContentsByName("AdressID"), a1.GetRelationalRecordSet("AdressenKontakte").RecCount);
            var relation = cRM.CurrentProject.ViewConfigs.ItemByName("Adressen").Relations.ItemByName("AdressenKontakte");
            out.push(contacts.RelationalAppendDirect(relation, "A2"), contacts.CurrentRecord.GetContentsByName("AdressID"), a1.GetRelationalRecordSet("AdressenKontakte").RecCount);
            var k3 = contacts.CurrentRecord; k3.SetContentsByName("ID", "K9");
            out.push(k3.Save(), k3.GetContentsByName("AdressID"), contacts.CurrentRecord.GetContentsByName("ID"),
                fresh("Adressen", "ID=A2").CurrentRecord.Delete(), fresh("Kontakte").RecCount);
            out.join("|");
            """);
        Assert.Equal("2|true|A1|3|true|A2|2|true|A2|K9|true|2", result);
        // Using a relation from the wrong side is an error: a Kontakte record cannot open the
        // Adressen relation, and an Adressen set cannot append along it.
        Assert.Contains("gehört nicht zur Ansicht 'Kontakte'", Assert.Throws<ScriptEngineException>(
            () => Js("fresh('Kontakte').CurrentRecord.GetRelationalRecordSet('AdressenKontakte')")).Message);
        Assert.Contains("führt nicht zur Ansicht 'Adressen'", Assert.Throws<ScriptEngineException>(
            () => Js("fresh('Adressen').RelationalAppend('AdressenKontakte')")).Message);
    }
}
