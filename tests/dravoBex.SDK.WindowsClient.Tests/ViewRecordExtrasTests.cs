/*
 * Covers view members and record extras that reach beyond the record set: row GUID filtering,
 * independent iterators, menu calls, map mode, tag-file and geo filters, the blacklist, the phone
 * manager and transfer templates. Each script collects its results in an array and joins them. The
 * C# side checks what the test client records or the files written to WorkDir.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class ViewRecordExtrasTests : ClientTest
{
    [Fact]
    public void J27_view_members_tag_file_and_geo_filters_answer_from_the_project()
    {
        var tags = Path.Combine(WorkDir, "tags");
        // The tag file lists A3, then a blank line, then A1 padded with spaces, so keys must be
        // trimmed and empty lines skipped.
        File.WriteAllText(tags + ".txt", "A3\n\n A1 \n");
        // The iterable keeps its own cursor at A3 while rs moves on to A2, and v.CurrentRecord
        // follows rs. The tag file is found without its .txt extension and yields A1,A3 in set
        // order. Within the DE rows, the arguments false and 1 leave A2, the DE row the file does
        // not list. The geo filter with a postal code finds 1 row, and the city alone with false
        // finds 2. After Synchronize, both rows inserted through sqlShell are counted, giving 5.
        Assert.Equal("Adressen|false|true|A3|A2|true|4|true|true||2|2|A1,A3|1|A2|true|1|A1|2|true|1|1|true|5", Js($$"""
            var p = cRM.CurrentProject, v = p.OpenNewViewByName("Adressen"), rs = v.CurrentRecordSet;
            var out = [cRM.ActiveView.Name, v.RowGUIDFilterActive];
            rs.SetFilterByPrimaryKey("A2"); out.push(v.RowGUIDFilterActive); rs.SetFilter("");
            var it = v.CurrentRecordSetIterable; it.MoveLast(); rs.MoveNext();
            out.push(it.CurrentRecord.GetContentsByName("ID"), v.CurrentRecord.GetContentsByName("ID"), v.InvokeMenu(7, true));
            v.SetViewModeToMap(4, v.Config.AddressInfos.Item(1).ID, 1, "Umsatz", 10);
            out.push(v.ViewMode, v.StartEditNew(), v.Editmode, v.CurrentRecord.GetContentsByName("ID"));
            v.SetViewModeToMap(2); out.push(v.ViewMode);
            var keys = []; rs.SetFilterByTagFile("{{tags.Replace("\\", "\\\\")}}"); for (var r of rs) keys.push(r.GetContentsByName("ID"));
            out.push(rs.RecCount, keys.join());
            rs.SetFilter("Land=DE"); rs.SetFilterByTagFile("{{tags.Replace("\\", "\\\\")}}.txt", false, 1);
            out.push(rs.RecCount, rs.CurrentRecordBuffered.GetContentsByName("ID"));
            rs.SetFilter(""); out.push(rs.SetFilterByGeo(1, 0, 0, 0, "Hauptanschrift", "86150 Augsburg", 100), rs.RecCount, rs.CurrentRecordSynchronized.GetContentsByName("ID"));
            rs.SetFilterByGeo(1, 0, 1, 0, "Hauptanschrift", "Augsburg", 100, false); out.push(rs.RecCount);
            out.push(rs.SetFilterByGeo(0, 2, 0, 1, "Hauptanschrift", "München", 0), rs.RecCount, rs.RecCountWithoutGeoCoordinates("Hauptanschrift"));
            sqlShell.ExecuteCommandRaw("INSERT INTO Adressen (ID) VALUES ('A4')"); rs.SetFilter("");
            sqlShell.ExecuteCommandRaw("INSERT INTO Adressen (ID) VALUES ('A5')"); out.push(rs.Synchronize("CSV"), rs.RecCount);
            out.join("|");
            """));
        // The menu number given to InvokeMenu reaches the client, which records it.
        Assert.Equal([7L], Client.InvokedMenus);
    }

    [Fact]
    public void J28_record_extras_reach_the_blacklist_the_phone_manager_and_the_transfer_file()
    {
        var template = Path.Combine(WorkDir, "transfer.tpl");
        // The template's first line names the output file, and the second holds the row with
        // bracketed field placeholders.
        File.WriteAllText(template, "transfer.csv\n[ID];[Firma];[Ort]\n");
        // Blacklist checks ignore case, adding a value twice still returns true, and removing it
        // frees the value again. The call list then holds two entries for the same number: one
        // with view and key text, one with empty text.
        Assert.Equal("false|true|true|true|true|false|true|true|+49 89 123456:Adressen: A1;+49 89 123456:|true", Js($$"""
            var p = cRM.CurrentProject, r = p.OpenNewViewByName("Adressen", "ID=A1").CurrentRecord, out = [p.IsValueBlacklisted("MAX@mueller.example")];
            out.push(r.AddToBlacklist("EMail"), p.IsValueBlacklisted("MAX@mueller.example"), r.AddToBlacklist("EMail"), r.RemoveFromBlacklist("EMail"), p.IsValueBlacklisted("max@mueller.example"));
            out.push(r.AddToPhoneManager("Telefon"), r.DialNumber("Telefon"));
            var calls = []; for (var c of cRM.PhoneManager.CallList) calls.push(c.Number + ":" + c.Text);
            out.push(calls.join(";"), r.TransferData("{{template.Replace("\\", "\\\\")}}"));
            out.join("|");
            """));
        // Each placeholder is replaced by the record's field value; carriage returns are stripped
        // so the check does not depend on the line ending written.
        Assert.Equal("A1;Müller GmbH;München\n", File.ReadAllText(Path.Combine(WorkDir, "transfer.csv")).Replace("\r", ""));
    }

    [Fact]
    public void Unknown_address_blocks_are_errors_and_empty_fields_or_missing_templates_give_false()
    {
        // Address block IDs or names that match none throw. Record extras on an empty field, and a
        // missing template, return false and add nothing to the call list.
        Assert.Equal("err|err|err|false|false|false|false|false|0", Js("""
            var p = cRM.CurrentProject, v = p.OpenNewViewByName("Adressen", "ID=A1"), r = v.CurrentRecord, out = [];
            function err(f) { try { f(); return "ok"; } catch (e) { return "err"; } }
            out.push(err(() => v.SetViewModeToMap(4, "{00000000-0000-0000-0000-000000000000}")), err(() => v.CurrentRecordSet.RecCountWithoutGeoCoordinates("Nix")),
                err(() => v.CurrentRecordSet.SetFilterByGeo(1, 0, 0, 0, "Nix", "Augsburg", 100)));
            out.push(r.AddToBlacklist("Notiz"), r.RemoveFromBlacklist("Notiz"), r.AddToPhoneManager("Notiz"), r.DialNumber("Notiz"), r.TransferData(p.ProjectDir + "/nix.tpl"), cRM.PhoneManager.CallList.Count);
            out.join("|");
            """));
    }
}
