/*
 * Drives a record set of the Adressen view through scripts and checks the joined results. Each
 * test puts the Open script first: it opens a fresh view and defines ids(), which lists the ID of
 * every row the set currently yields. Filters, sorting, cursor moves, finds, copies, aggregation,
 * export and import are chained in one script, so each call works on the set the previous call
 * left behind. Variables such as rs stay defined across Js calls within a test, and the export
 * test and the error checks rely on that.
 */
using Microsoft.ClearScript;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class RecordSetTests : ClientTest
{
    /// <summary>
    /// ids() iterates the set rather than moving the cursor, so it follows the current filter; an
    /// empty set gives an empty string, as the empty-result test expects.
    /// </summary>
    private const string Open = """
        var rs = cRM.CurrentProject.OpenNewViewByName("Adressen").CurrentRecordSet;
        function ids() { var all = []; for (var r of rs) all.push(r.GetContentsByName("ID")); return all.join(","); }
        """;

    [Fact]
    public void Filters_sorts_moves_and_aggregates_the_matching_rows()
    {
        // Traced against the expected string: sort order 2 lists A2,A1,A3. From the last row
        // (Wien), one MovePrevious lands on München; the first MoveNext then returns true and the
        // second returns false at the end. The named filter keeps A2,A1. The same "schmidt ag"
        // value fails with a fourth argument of 1 but succeeds with 0. SetFilter with true turns
        // the direct SQL result A1,A2 into a count of 2.
        var result = Js(Open + """
            var out = [];
            rs.SortOrder = 2; out.push(ids());
            rs.MoveLast(); out.push(rs.CurrentRecord.GetContentsByName("Ort"), rs.MovePrevious(), rs.CurrentRecord.GetContentsByName("Ort"), rs.MoveNext(), rs.MoveNext());
            out.push(rs.SetFilterByName("Deutschland"), ids(), rs.SetFilterByFieldName("Ort", "mün", 1, 0, true), ids());
            out.push(rs.SetFilterByFieldName("Firma", "mid", 2, 1), ids(), rs.SetFilterByFieldName("Firma", "schmidt ag", 0, 1), rs.SetFilterByFieldName("Firma", "schmidt ag", 0, 0), ids());
            rs.SortOrder = 1; out.push(rs.SetFilterByCurrentSortOrder("hu", 1, 0), ids(), rs.SetFilterByPrimaryKey("A2"), ids());
            out.push(rs.SetFilterDirectSQL("SELECT ID, Firma FROM Adressen WHERE Umsatz > 1000"), ids(), rs.SetFilter("Land=DE", true), rs.RecCount);
            var copy = rs.CreateCopy(); rs.SetFilter("");
            var sums = copy.CalcAggregationValues("SUM(Umsatz); COUNT(ID)");
            out.push(rs.RecCount, copy.RecCount, sums.GetContentsValueByName("SUM(Umsatz)"), sums.GetContentsValueByName("COUNT(ID)"));
            out.join("|");
            """);
        // The tail 3|2|20700.5|2 shows that the copy keeps its own filter: clearing rs brings back
        // all 3 rows, while the copy still holds 2 and aggregates over only those.
        Assert.Equal("A2,A1,A3|Wien|true|München|true|false|true|A2,A1|true|A1|true|A2|false|true|A2|true|A3|true|A2|true|A1,A2|true|2|3|2|20700.5|2", result);
    }

    [Fact]
    public void Finds_by_email_phone_and_match_keys_exactly_or_reduced()
    {
        // Each Find call returns whether a row matched and leaves the set filtered to it, which
        // the following ids() reads. An address wrapped in a display name with mailto matches only
        // with the second argument true, and so does a phone number with an extension suffix. The
        // dupe check matches despite different case and a trailing space. It fails on a different
        // postal code, still matches with an empty postal code, and returns false on all-empty
        // input.
        var result = Js(Open + """
            var dupe = rs.NewRecord(); dupe.SetContentsByName("Firma", "Müller GmbH"); dupe.SetContentsByName("PLZ", "80331"); dupe.Save();
            var id = dupe.GetContentsByName("ID");
            [rs.FindRecordByEmail("Max@Mueller.example", false), rs.FindRecordByEmail("Max M. <mailto:Max@Mueller.example>", true), ids(),
             rs.FindRecordByPhoneNumber("0049 30 987654", false), ids(), rs.FindRecordByPhoneNumber("+49 30 987654-12", false),
             rs.FindRecordByPhoneNumber("+49 30 987654-12", true), ids(),
             rs.FindRecordByDupeCheckCriteria(id, "MÜLLER GMBH ", "80331"), ids(), rs.FindRecordByDupeCheckCriteria(id, "Müller GmbH", "10115"),
             rs.FindRecordByDupeCheckCriteria("A1", "Müller GmbH", ""), ids() == id, rs.FindRecordByDupeCheckCriteria("", "", "")].join("|");
            """);
        // The dupe check never returns the record whose key is passed first: with the new record's
        // key it finds A1, and with A1 it finds the new record.
        Assert.Equal("false|true|A1|true|A2|false|true|A2|true|A1|false|true|true|false", result);
    }

    [Fact]
    public void Exports_the_set_and_imports_it_back()
    {
        // Export and Import take a format prefix before the path; backslashes are doubled so the
        // path survives inside the script's string literal.
        var file = Path.Combine(WorkDir, "adressen.csv");
        // After the two DE rows are exported, the current one is deleted and the other is changed
        // through a second view, so the import must both restore a missing row and overwrite an
        // edited one.
        var result = Js(Open + $$"""
            rs.SetFilter("Land=DE");
            var exported = rs.Export("CSV:{{file.Replace("\\", "\\\\")}}");
            rs.CurrentRecord.Delete();
            var all = cRM.CurrentProject.OpenNewViewByName("Adressen").CurrentRecordSet;
            all.SetFilterByPrimaryKey("A2"); var a2 = all.CurrentRecord; a2.SetContentsByName("Ort", "Potsdam"); a2.Save();
            [exported, rs.RecCount, rs.Import("CSV:{{file.Replace("\\", "\\\\")}}"), ids()].join("|");
            """);
        Assert.Equal("true|1|true|A1,A2", result);
        // The export's first line is a semicolon-separated header of field names.
        Assert.StartsWith("ID;Firma;Name;", File.ReadAllLines(file)[0]);
        // The second script reuses rs from the first: the edited row is back to its exported city,
        // and numbers and dates come back in the formats shown.
        Assert.Equal("München|Berlin|12500.5|15.03.1970", Js("""
            rs.MoveFirst(); var a1 = rs.CurrentRecord; rs.MoveNext(); var a2 = rs.CurrentRecord;
            [a1.GetContentsByName("Ort"), a2.GetContentsByName("Ort"), a1.GetContentsByName("Umsatz"), a1.GetContentsByName("Geburtstag")].join("|");
            """));
    }

    [Fact]
    public void An_empty_result_has_no_record_and_an_unknown_field_or_filter_is_an_error()
    {
        // On an empty result CurrentRecord is null, MoveFirst returns false and COUNT is 0;
        // SetFilter with true also returns false, even for a country other views find.
        var result = Js(Open + """
            [rs.SetFilter("Ort=Paris"), rs.RecCount, rs.CurrentRecord == null, rs.MoveFirst(), ids(), rs.HasMultipleRecords,
             rs.CalcAggregationValues("COUNT(ID)").GetContentsValueByName("COUNT(ID)"), rs.SetFilter("Land=AT", true)].join("|");
            """);
        Assert.Equal("false|0|true|false||false|0|false", result);
        // Unknown names raise a ScriptEngineException whose German message names the missing field
        // and the view, or the missing filter.
        Assert.Contains("'Stadt' gibt es in der Ansicht 'Adressen' nicht", Assert.Throws<ScriptEngineException>(() => Js("rs.SetFilter('Stadt=Wien')")).Message);
        Assert.Contains("'Stadt' gibt es", Assert.Throws<ScriptEngineException>(() => Js("rs.SetFilterByFieldName('Stadt', 'Wien', 0, 0)")).Message);
        Assert.Contains("Filter 'Schweiz' gibt es", Assert.Throws<ScriptEngineException>(() => Js("rs.SetFilterByName('Schweiz')")).Message);
    }
}
