/*
 * Registers an event script that runs on each record save, pushes what it sees into the shared
 * array seen and either cancels the save or sets Notiz. The test then saves a changed record, a
 * change that gets cancelled and a new record, and checks the return values, the stored contents
 * and the logged events.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class EventTests : ClientTest
{
    [Fact]
    public void A_save_raises_the_event_script_with_old_and_new_contents_and_cancel_stops_it()
    {
        Js("var seen = [];");
        Host.RegisterEventScript("""
            var e = cRMEvent, changes = [];
            for (var change of e.ChangedFields) changes.push(change.Fieldname + ":" + change.ContentOld + ">" + change.ContentNew);
            seen.push([e.ChangedFields.Count, changes.join(","), e.Record2 ? e.Record2.GetContentsByName("Ort") : "neu", e.View ? e.View.Name : "-",
                e.RecordSet.ViewName, e.Project.Name].join(" "));
            if (e.Record1.GetContentsByName("Ort") == "Nirgendwo") e.Cancel = true;
            else e.Record1.SetContentsByName("Notiz", "geprüft");
            """);
        var result = Js("""
            var p = cRM.CurrentProject, rec = p.OpenNewViewByName("Adressen", "ID=A1").CurrentRecord;
            rec.SetContentsByName("Ort", "Augsburg"); rec.SetContentsByName("PLZ", "86150");
            var saved = rec.Save();
            rec.SetContentsByName("Ort", "Nirgendwo");
            var cancelled = rec.Save();
            var added = p.ActiveViews.Item(1).Config.CreateRecordSet().NewRecord(); added.SetContentsByName("Ort", "Ulm"); added.Save();
            var stored = p.OpenNewViewByName("Adressen", "ID=A1").CurrentRecord;
            [saved, cancelled, stored.GetContentsByName("Ort"), stored.GetContentsByName("PLZ"), stored.GetContentsByName("Notiz"), typeof e].concat(seen).join("|");
            """);
        // Record2 holds the stored contents (München before the first save); the cancel makes Save
        // return false and leaves Augsburg stored, and the new record has no Record2 or View.
        // typeof e is undefined, so the event script's variables stay out of the test's scope.
        Assert.Equal("true|false|Augsburg|86150|geprüft|undefined|2 Ort:München>Augsburg,PLZ:80331>86150 München Adressen Adressen Beispiel"
            + "|1 Ort:Augsburg>Nirgendwo Augsburg Adressen Adressen Beispiel|1 Ort:>Ulm neu - Adressen Beispiel", result);
    }
}
