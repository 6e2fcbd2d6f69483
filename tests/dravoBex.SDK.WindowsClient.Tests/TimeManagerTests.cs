using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class TimeManagerTests : ClientTest
{
    [Fact]
    public void Script_saves_a_todo_and_reads_it_back()
    {
        // Attendees.Remove(3) takes a 1-based position, so the third attendee added is dropped;
        // the category lookup in lower case still finds its entry. The link string holds six
        // tab-separated fields, and view, key field, key value and display text are read back.
        // Start is compared by getTime, so it must come back as the exact same instant.
        Assert.Equal("3|Angebot schreiben|true|true|2|bernd,Carla Kunde|Vertrieb|Adressen:ID=1:Müller GmbH|1:34:true|admin|true", Js("""
            var todos = cRM.CurrentProject.TimeManager.ToDos, t = todos.Add(), start = new Date(2026, 11, 24, 10, 30);
            t.Subject = 'Angebot schreiben'; t.Start = start; t.End = new Date(2026, 11, 24, 11, 0); t.Importance = 2;
            t.Attendees.Add('bernd'); t.Attendees.Add('Carla Kunde'); t.Attendees.Add('Dora'); t.Attendees.Remove(3);
            t.Categories.Add('Vertrieb');
            var link = t.Links.NewLink(); link.SetLinkFromString('Beispiel\tAdressen\tAdressen\tID\t1\tMüller GmbH'); t.Links.Add(link);
            var r = t.GetRecurrencePattern(); r.RecurrenceType = 1; r.DayOfWeekMask = 34; r.NoEndDate = true;
            t.Save();
            var b = cRM.CurrentProject.TimeManager.ToDos.ItemByUniqueID(t.UniqueID), l = b.Links.Item(1), p = b.GetRecurrencePattern(), a = [];
            for (var x of b.Attendees) a.push(x);
            [todos.Count, b.Subject, b.Start.getTime() == start.getTime(), b.End > b.Start, b.Importance, a.join(),
             b.Categories.ItemByName('vertrieb').Name, l.ViewName + ':' + l.PrimaryKeyFldName + '=' + l.PrimaryKeyFldContent + ':' + l.DisplayText,
             p.RecurrenceType + ':' + p.DayOfWeekMask + ':' + p.NoEndDate, b.CreationUser, b.ChangeDate >= b.CreationDate].join('|')
            """));
    }

    [Fact]
    public void ExportAsICal_writes_an_appointment_as_a_VEVENT_and_a_todo_as_a_VTODO()
    {
        var file = Path.Combine(WorkDir, "termin.ics");
        // The subject contains a semicolon and a comma and is long enough that its line must be
        // folded; RecurrenceType 2 with DayOfMonth 21 is expected to come out as a monthly rule.
        Assert.Equal(true, Js($$"""
            var a = cRM.CurrentProject.TimeManager.Appointments.Item(1);
            a.Subject = 'Besprechung; Rahmenvertrag, Preise und Lieferbedingungen für das kommende Geschäftsjahr 2027';
            a.Attendees.Add('bernd'); a.Private = true;
            var r = a.GetRecurrencePattern(); r.RecurrenceType = 2; r.DayOfMonth = 21; r.PatternEndDate = new Date(Date.UTC(2027, 5, 21));
            a.Save(); a.ExportAsICal('{{file.Replace("\\", "\\\\")}}')
            """));
        // The file ends with a line break, so splitting on CRLF leaves an empty last element and
        // END:VCALENDAR is second to last.
        var lines = File.ReadAllText(file).Split(["\r\n"], StringSplitOptions.None);
        Assert.Equal(["BEGIN:VCALENDAR", "VERSION:2.0"], lines.Take(2));
        Assert.Contains("BEGIN:VEVENT", lines);
        Assert.Contains("UID:{5D7F9B31-2E4A-4C6B-8D0E-3F5A7B9C1D21}", lines);
        // DTSTART is written in UTC with a Z suffix; the expected value converts the appointment's
        // local start, 21.12.2026 14:00.
        Assert.Contains("DTSTART:" + new DateTime(2026, 12, 21, 14, 0, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'"), lines);
        Assert.Contains("ATTENDEE;CN=\"bernd\":mailto:bernd@example.org", lines);
        // UNTIL comes from Date.UTC(2027, 5, 21), which is 21 June 2027 at midnight UTC because
        // months count from zero.
        Assert.Contains("RRULE:FREQ=MONTHLY;BYMONTHDAY=21;UNTIL=20270621T000000Z", lines);
        Assert.Contains("CLASS:PRIVATE", lines);
        var summary = Array.FindIndex(lines, l => l.StartsWith("SUMMARY:"));
        // Every line stays within 75 UTF-8 bytes, the iCalendar folding limit; each umlaut counts
        // as two bytes.
        Assert.True(lines.All(l => System.Text.Encoding.UTF8.GetByteCount(l) <= 75));
        // The folded summary is rejoined by dropping the continuation line's leading whitespace;
        // the semicolon and comma appear escaped with a backslash, and the text is expected to fit
        // on two lines.
        Assert.Equal("SUMMARY:Besprechung\\; Rahmenvertrag\\, Preise und Lieferbedingungen für das kommende Geschäftsjahr 2027",
            lines[summary] + lines[summary + 1].Substring(1));
        Assert.Equal("END:VCALENDAR", lines[lines.Length - 2]);
        Project.TimeManager.ToDos.Item(1).ExportAsICal(file);
        Assert.Contains("BEGIN:VTODO", File.ReadAllLines(file));
        Assert.Contains("DUE:", File.ReadAllText(file));
    }

    [Fact]
    public void v11_time_manager_reaches_the_same_items_and_views()
    {
        // The appointment added through timeManager is the second item in both collections, and
        // ViewDate and ActiveView set on one object read back through the other.
        Assert.Equal("2|2|Ansicht am Freitag|2026-12-25|3", Js("""
            var a = timeManager.Appointments.Add();
            a.Subject = 'Ansicht am Freitag'; a.Start = new Date(2026, 11, 25, 9, 0); a.Save();
            timeManager.ViewDate = new Date(2026, 11, 25); timeManager.ActiveView = 3; timeManager.UpdateViews();
            var v = cRM.CurrentProject.TimeManager, d = v.ViewDate;
            [timeManager.Appointments.Count, v.Appointments.Count, v.Appointments.Item(2).Subject,
             d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate(), v.ActiveView].join('|')
            """));
        // UpdateViews shows one message naming the active view and date, and the test client
        // records that message.
        Assert.Equal("Terminplaner: Ansicht 3, 25.12.2026", Client.Shown.Single());
        // An answer is queued before the script so that Display(true) can complete; it is expected
        // to return true.
        Client.UserAnswers.Enqueue("");
        // HostID is the machine name. ShowReminder set to false through one object reads false
        // through the other. The last item reads back false after ActiveView 0 and ShowReminder
        // true are assigned.
        Assert.Equal(Environment.MachineName + "|false|true|false", Js("""
            var v = cRM.CurrentProject.TimeManager; v.ShowReminder = false;
            [timeManager.HostID, timeManager.ShowReminder, v.Appointments.Item(2).Display(true), (v.ActiveView = 0, v.ShowReminder = true, v.ShowReminder)].join('|')
            """));
    }

    [Fact]
    public void SetFilter_selects_by_user_and_host_record_and_Remove_stays_within_it()
    {
        var todos = Project.TimeManager.ToDos;
        Assert.Equal(2, todos.Count);
        Assert.True(todos.SetFilter(0, "", "", ""));
        Assert.Equal(3, todos.Count);
        Assert.True(todos.SetFilter(1, "Adressen", "1", "bernd"));
        Assert.Equal(["Messestand buchen"], todos.Select(t => t.Subject));
        Assert.True(todos.SetFilter(2, "Adressen", "1", "bernd"));
        Assert.Equal(["Angebot nachfassen"], todos.Select(t => t.Subject));
        Assert.True(todos.SetFilter(2, "Projekte", "1", ""));
        Assert.Equal(0, todos.Count);
        Assert.True(todos.SetFilter(3, "Adressen", "1", "bernd"));
        Assert.Equal(0, todos.Count);
        // On an empty filter, Item(1) gives null rather than an error.
        Assert.Null(todos.Item(1));
        // Mode 4 is rejected with false.
        Assert.False(todos.SetFilter(4, "", "", ""));
        Assert.Null(todos.ItemByUniqueID("{00000000-0000-0000-0000-000000000000}"));
        Assert.True(todos.SetFilter(1, "", "", "admin"));
        Assert.True(todos.Remove(1));
        Assert.False(todos.Remove(2));
        Assert.True(todos.RemoveAll());
        Assert.True(todos.SetFilter(0, "", "", ""));
        Assert.Equal(["Messestand buchen"], todos.Select(t => t.Subject));
        Assert.Equal(1, Project.TimeManager.Appointments.Count);
    }
}
