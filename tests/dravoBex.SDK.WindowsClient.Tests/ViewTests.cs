/*
 * Walks the collection of open views in one script: closing the initial view, opening two more,
 * finding them by tag, position and name, copying record sets, updating, activating and closing.
 * The first three values are read before anything changes, and they are appended at the end of the
 * expected string.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class ViewTests : ClientTest
{
    [Fact]
    public void Opens_finds_activates_and_closes_views_with_their_records()
    {
        // RecCount counts all three addresses, while FilterRecCount counts the two DE rows.
        // OpenActiveViewByName reuses the open view, so the view count stays at 2. The copy keeps
        // its two rows after the AT filter. Kontakte shows the new record only after Update, going
        // from 3 to 4. CloseView(5) fails because only two views are open.
        var result = Js("""
            var p = cRM.CurrentProject, views = p.ActiveViews;
            var main = [views.Count, views.ActiveView.Name, views.Item(1).FilterActive]; views.CloseActiveView();
            var a = p.OpenNewViewByName("Adressen", "Land=DE"), k = p.OpenNewViewByName("Kontakte");
            var out = [a.Name, a.TagID, a.RecCount, a.FilterActive, a.FilterRecCount, k.FilterActive, views.Count, views.ActiveView.Name,
                views.ItemByTagID("ADR").CurrentRecord.GetContentsByName("ID"), views.Item(2).Name, views.ItemByName("Dokumente") == null];
            var names = []; for (var v of views) names.push(v.Name); out.push(names.join("+"));
            out.push(p.OpenActiveViewByName("Adressen").FilterRecCount, views.ActiveView.Name, views.Count);
            var copy = a.CurrentRecordSetCopy();
            a.CurrentRecordSet.SetFilter("Land=AT");
            k.CurrentRecordSetCopy().NewRecord().Save();
            out.push(copy.RecCount, a.CurrentRecord.GetContentsByName("ID"), k.FilterRecCount, k.Update(), k.FilterRecCount);
            out.push(k.Activate(), views.ActiveView.Name, views.CloseActiveView(), views.ActiveView.Name, views.CloseView(5));
            a.Close();
            out.push(views.Count, views.ActiveView == null, a.Activate());
            out.concat(main).join("|");
            """);
        Assert.Equal("Adressen|ADR|3|true|2|false|2|Kontakte|A1|Kontakte|true|Adressen+Kontakte|2|Adressen|2|"
            + "2|A3|3|true|4|true|Kontakte|true|Adressen|false|0|true|false|1|Adressen|false", result);
    }
}
