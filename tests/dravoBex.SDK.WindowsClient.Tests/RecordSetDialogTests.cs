// The record-set dialogs through v13 RecordSet, answered from the queue of user answers.
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class RecordSetDialogTests : ClientTest
{
    [Fact]
    public void Dialogs_give_the_picked_records_the_filter_and_the_formula_and_nothing_when_cancelled()
    {
        // The filter dialogs write their results into this path and its suffixed variants.
        var file = Path.Combine(WorkDir, "filter.wsql");
        // Answers in call order: tab-separated IDs A1 and A3 for the multiple selection, A2 for
        // the single one, a filter, an empty general filter, an SQL query, a formula, and two
        // empty answers that cancel the final selections.
        foreach (var answer in new[] { "A1\tA3", "A2", "[Ort] = 'Wien'", "", "SELECT ID FROM Adressen", "[Vorname] || ' ' || [Name]", "", "" })
            Client.UserAnswers.Enqueue(answer);
        // Backslashes are doubled so that the Windows path survives inside the JavaScript string
        // literal.
        Assert.Equal("2:Müller GmbH|Schmidt AG|[Ort] = 'Wien'||SELECT ID FROM Adressen|[Vorname] || ' ' || [Name]|true|true", Js($$"""
            var rs = cRM.CurrentProject.OpenNewViewByName("Adressen", "").CurrentRecordSet, file = '{{file.Replace("\\", "\\\\")}}';
            var many = rs.DialogSelectRecordMultiple("Kunden", "Welche?", "Mehrere", true, 0);
            [many.RecCount + ":" + many.CurrentRecord.GetContentsByName("Firma"), rs.DialogSelectRecord("Kunde", true).GetContentsByName("Firma"),
             rs.DialogFilterAssistant("Filter", file), rs.DialogFilterGeneral("Filter", file + "2", true, 0), rs.DialogFilterSQLQuery("SQL", file + "3"),
             rs.DialogEditFormula("Formel", "[Vorname]", true, 1, 0), rs.DialogSelectRecord("Kunde") === null, rs.DialogSelectRecordMultiple("Kunden") === null].join("|")
            """));
        Assert.Equal(["[Ort] = 'Wien'", "SELECT ID FROM Adressen"], new[] { file, file + "3" }.Select(File.ReadAllText));
        // The empty answer to the general filter wrote no file.
        Assert.False(File.Exists(file + "2"));
        Assert.Contains("SelectRecordMultiple|Adressen|3|Kunden\nWelche?\nMehrere", Client.Shown);
        Assert.Contains("EditFormula|Formel|[Vorname]|1", Client.Shown);
    }
}
