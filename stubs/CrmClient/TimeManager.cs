// Part of the CRM client stand-in: its time manager with to-dos and appointments. Items are rows of
// tm_items in the project database, written on Save and read back by the collections.
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CrmClient;

public partial class Project
{
    private TimeManager? timeManager;
    public TimeManager TimeManager => timeManager ??= new(this);
}

public class TimeManager
{
    internal readonly Project Project;

    internal TimeManager(Project project)
    {
        Project = project;
        ToDos = new(this, "ToDo");
        Appointments = new(this, "Appointment");
    }

    public TimeManagerItems ToDos { get; }
    public TimeManagerItems Appointments { get; }
    public string CurrentUser => Project.CurrentUser;
    public long ActiveView { get; set; }
    public DateTime ViewDate { get; set; } = DateTime.Today;
    public bool Visible { get; set; }

    /// <summary>The display mode that shows no view.</summary>
    public const long NoView = 0;

    /// <summary>The host's id: the user's setting TimeManager.HostID, else the machine name.</summary>
    public string HostID => Project.GetUserProperty("TimeManager.HostID", Environment.MachineName);

    /// <summary>False while no view is shown, else the user's stored setting (on at first).</summary>
    public bool ShowReminder
    {
        get => ActiveView != NoView && Project.GetUserProperty("TimeManager.ShowReminder", "1") == "1";
        set => Project.SetUserProperty("TimeManager.ShowReminder", value ? "1" : "0");
    }

    public void UpdateViews() => Project.App.Shown.Add($"Terminplaner: Ansicht {ActiveView}, {ViewDate:dd.MM.yyyy}");
}

/// <summary>
/// The to-dos or the appointments, as the filter selects them: filter type 0 all, 1 those of the user,
/// 2 those of the host record (host database and record id), 3 both; an empty value does not restrict.
/// At first the items of the current user.
/// </summary>
public class TimeManagerItems
{
    private readonly TimeManager owner;
    private readonly string kind;
    private (long Type, string HostDatabase, string HostRecordId, string UserName) filter;

    internal TimeManagerItems(TimeManager owner, string kind)
    {
        this.owner = owner;
        this.kind = kind;
        filter = (1, "", "", owner.CurrentUser);
    }

    public long Count => Items().Count;

    public TimeManagerItem? Item(long index) => NumberedList<TimeManagerItem>.At(Items(), index);

    public TimeManagerItem? ItemByUniqueID(string uniqueId) => Items().FirstOrDefault(i => string.Equals(i.UniqueID, uniqueId, StringComparison.OrdinalIgnoreCase));

    /// <summary>A new item of the current user; it is stored on Save.</summary>
    public TimeManagerItem Add() => new(owner, new(StringComparer.OrdinalIgnoreCase)
    {
        ["Kind"] = kind, ["UniqueID"] = Guid.NewGuid().ToString("B").ToUpperInvariant(), ["User"] = owner.CurrentUser,
    }, false);

    public bool Remove(long index) => Item(index)?.Remove() ?? false;

    public bool RemoveAll() => owner.Project.Execute("DELETE FROM tm_items" + Where, FilterValues()) >= 0;

    public bool SetFilter(long filterType, string hostDatabase, string hostRecordId, string userName)
    {
        if (filterType is < 0 or > 3) return false;
        filter = (filterType, hostDatabase ?? "", hostRecordId ?? "", userName ?? "");
        return true;
    }

    private const string Where = " WHERE Kind = @p0 AND (@p1 = '' OR User = @p1) AND (@p2 = '' OR HostDatabase = @p2) AND (@p3 = '' OR HostRecordID = @p3)";

    private object[] FilterValues()
    {
        var (user, host) = ((filter.Type & 1) != 0, (filter.Type & 2) != 0);
        return [kind, user ? filter.UserName : "", host ? filter.HostDatabase : "", host ? filter.HostRecordId : ""];
    }

    private List<TimeManagerItem> Items() => owner.Project.Query("SELECT * FROM tm_items" + Where + " ORDER BY Start, UniqueID", FilterValues())
        .Select(row => new TimeManagerItem(owner, row, true)).ToList();
}

/// <summary>A to-do or an appointment: its fields by name, as the columns of tm_items hold them.</summary>
public class TimeManagerItem
{
    private readonly TimeManager owner;
    private readonly Dictionary<string, object?> fields;
    private string? storedId;

    internal TimeManagerItem(TimeManager owner, Dictionary<string, object?> fields, bool stored)
    {
        this.owner = owner;
        this.fields = fields;
        storedId = stored ? UniqueID : null;
        Attendees = new(Lines(nameof(Attendees)));
        Categories = new(Lines(nameof(Categories)).Select(name => new Category(name)).ToList());
        Links = new(Lines(nameof(Links)).Select(Link.FromString).ToList());
    }

    #region Fields
    public string UniqueID { get => Get<string>(); set => Set(value); }
    public string User { get => Get<string>(); set => Set(value); }
    public string Subject { get => Get<string>(); set => Set(value); }
    public string Body { get => Get<string>(); set => Set(value); }
    public string BodyPlain { get => Get<string>(); set => Set(value); }
    public string Contact { get => Get<string>(); set => Set(value); }
    public DateTime Start { get => Get<DateTime>(); set => Set(value); }
    public DateTime End { get => Get<DateTime>(); set => Set(value); }
    public long Importance { get => Get<long>(); set => Set(value); }
    public long PercentComplete { get => Get<long>(); set => Set(value); }
    public bool Private { get => Get<bool>(); set => Set(value); }
    public bool Reminder { get => Get<bool>(); set => Set(value); }
    public long ReminderMinutesBeforeStart { get => Get<long>(); set => Set(value); }
    public long ActionType { get => Get<long>(); set => Set(value); }
    public string ActionID { get => Get<string>(); set => Set(value); }
    public string ActionData { get => Get<string>(); set => Set(value); }
    public string ExtUserData1 { get => Get<string>(); set => Set(value); }
    public string ExtUserData2 { get => Get<string>(); set => Set(value); }
    public string HostDatabase { get => Get<string>(); set => Set(value); }
    public string HostID { get => Get<string>(); set => Set(value); }
    public string HostRecordID { get => Get<string>(); set => Set(value); }
    public DateTime CreationDate { get => Get<DateTime>(); set => Set(value); }
    public string CreationUser { get => Get<string>(); set => Set(value); }
    public DateTime ChangeDate { get => Get<DateTime>(); set => Set(value); }
    public string ChangeUser { get => Get<string>(); set => Set(value); }
    public string TimeStamp => Get<string>();
    public Attendees Attendees { get; }
    public Categories Categories { get; }
    public Links Links { get; }

    public RecurrencePattern GetRecurrencePattern() => new(this);

    internal T Get<T>([CallerMemberName] string name = "")
        => fields.TryGetValue(name, out var value) && value != null ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : default!;

    internal void Set(object? value, [CallerMemberName] string name = "") => fields[name] = value;

    private bool Has(string name) => fields.TryGetValue(name, out var value) && value != null;

    private List<string> Lines(string name) => Has(name) ? Get<string>(name).Split('\n').ToList() : [];
    #endregion

    /// <summary>Stores the item, stamped with its creation and its change.</summary>
    public bool Save()
    {
        var now = DateTime.Now;
        if (!Has(nameof(CreationDate))) (CreationDate, CreationUser) = (now, owner.CurrentUser);
        (ChangeDate, ChangeUser) = (now, owner.CurrentUser);
        Set(now.ToString("yyyyMMddHHmmssfff"), nameof(TimeStamp));
        Set(Attendees.Count == 0 ? null : string.Join("\n", Attendees.Items), nameof(Attendees));
        Set(Categories.Count == 0 ? null : string.Join("\n", Categories.Items.Select(c => c.Name)), nameof(Categories));
        Set(Links.Count == 0 ? null : string.Join("\n", Links.Items.Select(l => l.GetLinkAsString())), nameof(Links));
        var names = fields.Keys.ToList();
        owner.Project.Execute("DELETE FROM tm_items WHERE UniqueID = @p0", storedId);
        owner.Project.Execute($"INSERT INTO tm_items (\"{string.Join("\", \"", names)}\") VALUES ({string.Join(", ", names.Select((_, i) => "@p" + i))})",
            names.Select(n => fields[n]).ToArray());
        storedId = UniqueID;
        return true;
    }

    /// <summary>Shows the item in a window (a queued user answer stands for it); with wait until the user closes it.</summary>
    public bool Display(bool wait = false)
    {
        owner.Project.App.AskUser<object?>("Display", Get<string>("Kind"), Subject, UniqueID, IntPtr.Zero, window =>
        {
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = $"{Start:dd.MM.yyyy HH:mm} – {End:dd.MM.yyyy HH:mm}\r\n{BodyPlain ?? Body}" };
            if (wait) return Application.InputWindow(window, Subject, "", text, () => "");
            new Form { Text = Subject, Width = 460, Height = 320, Controls = { text } }.Show();
            return null;
        });
        return true;
    }

    /// <summary>Deletes the stored item.</summary>
    public bool Remove()
    {
        var removed = storedId != null && owner.Project.Execute("DELETE FROM tm_items WHERE UniqueID = @p0", storedId) > 0;
        storedId = null;
        return removed;
    }

    #region iCalendar
    /// <summary>Writes the item as an iCalendar file (RFC 5545): a VTODO for a to-do, a VEVENT for an appointment.</summary>
    public bool ExportAsICal(string savePath)
    {
        var component = Get<string>("Kind") == "ToDo" ? "VTODO" : "VEVENT";
        var lines = new List<string> { "BEGIN:VCALENDAR", "VERSION:2.0", "PRODID:-//CRM-Client Stand-in//Terminplaner//DE", "BEGIN:" + component,
            "UID:" + UniqueID, "DTSTAMP:" + Utc(DateTime.Now) };
        void Add(string name, string? value)
        {
            if (!string.IsNullOrEmpty(value)) lines.Add(name + ":" + value);
        }
        Add("SUMMARY", Text(Subject));
        Add("DESCRIPTION", Text(string.IsNullOrEmpty(BodyPlain) ? Body : BodyPlain));
        Add("DTSTART", Has(nameof(Start)) ? Utc(Start) : null);
        Add(component == "VTODO" ? "DUE" : "DTEND", Has(nameof(End)) ? Utc(End) : null);
        Add("CLASS", Private ? "PRIVATE" : null);
        Add("PERCENT-COMPLETE", component == "VTODO" && Has(nameof(PercentComplete)) ? PercentComplete.ToString() : null);
        Add("CATEGORIES", string.Join(",", Categories.Items.Select(c => Text(c.Name))));
        foreach (var attendee in Attendees.Items)
            lines.Add($"ATTENDEE;CN=\"{attendee.Replace("\"", "'")}\":mailto:" +
                      Uri.EscapeUriString(owner.Project.Scalar("SELECT email FROM sys_users WHERE name = @p0 OR fullname = @p0", attendee) as string ?? attendee));
        Add("RRULE", Has(nameof(RecurrencePattern.RecurrenceType)) ? GetRecurrencePattern().Rule() : null);
        Add("CREATED", Has(nameof(CreationDate)) ? Utc(CreationDate) : null);
        Add("LAST-MODIFIED", Has(nameof(ChangeDate)) ? Utc(ChangeDate) : null);
        lines.AddRange(["END:" + component, "END:VCALENDAR"]);
        try
        {
            File.WriteAllText(savePath, string.Concat(lines.Select(l => Fold(l) + "\r\n")), new UTF8Encoding(false));
            return true;
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    internal static string Utc(DateTime time) => time.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);

    private static string? Text(string? value)
        => value?.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r", "").Replace("\n", "\\n");

    /// <summary>Folds a content line after 75 octets; a continuation line starts with a space.</summary>
    private static string Fold(string line)
    {
        var folded = new StringBuilder();
        var octets = 0;
        foreach (var c in line)
        {
            var size = Encoding.UTF8.GetByteCount([c]);
            if (octets + size > 75 && !char.IsLowSurrogate(c))
            {
                folded.Append("\r\n ");
                octets = 1;
            }
            folded.Append(c);
            octets += size;
        }
        return folded.ToString();
    }
    #endregion
}

/// <summary>How an item recurs, kept in the item's fields: type 0 daily, 1 weekly, 2 monthly, 3 monthly on the
/// n-th weekday, 5 yearly, 6 yearly on the n-th weekday; the day of week mask counts Sunday 1, Monday 2 … Saturday 64.</summary>
public class RecurrencePattern(TimeManagerItem item)
{
    private static readonly string[] Frequencies = ["DAILY", "WEEKLY", "MONTHLY", "MONTHLY", "", "YEARLY", "YEARLY"];
    private static readonly string[] Days = ["SU", "MO", "TU", "WE", "TH", "FR", "SA"];

    public long RecurrenceType { get => item.Get<long>(); set => item.Set(value); }
    public long Interval { get => item.Get<long>(); set => item.Set(value); }
    public long DayOfWeekMask { get => item.Get<long>(); set => item.Set(value); }
    public long DayOfMonth { get => item.Get<long>(); set => item.Set(value); }
    public long MonthOfYear { get => item.Get<long>(); set => item.Set(value); }
    public long Instance { get => item.Get<long>(); set => item.Set(value); }
    public long Duration { get => item.Get<long>(); set => item.Set(value); }
    public DateTime StartTime { get => item.Get<DateTime>(); set => item.Set(value); }
    public DateTime EndTime { get => item.Get<DateTime>(); set => item.Set(value); }
    public DateTime PatternStartDate { get => item.Get<DateTime>(); set => item.Set(value); }
    public DateTime PatternEndDate { get => item.Get<DateTime>(); set => item.Set(value); }
    public bool NoEndDate { get => item.Get<bool>(); set => item.Set(value); }

    /// <summary>The pattern as an iCalendar RRULE value.</summary>
    internal string Rule()
    {
        if (RecurrenceType is < 0 or > 6 || Frequencies[RecurrenceType] == "")
            throw new COMException($"Unbekannter Wiederholungstyp {RecurrenceType}.");
        var rule = "FREQ=" + Frequencies[RecurrenceType];
        if (Interval > 1) rule += ";INTERVAL=" + Interval;
        if (DayOfWeekMask != 0) rule += ";BYDAY=" + string.Join(",", Days.Where((_, day) => (DayOfWeekMask & (1 << day)) != 0));
        if (RecurrenceType is 2 or 5 && DayOfMonth > 0) rule += ";BYMONTHDAY=" + DayOfMonth;
        if (RecurrenceType is 5 or 6 && MonthOfYear > 0) rule += ";BYMONTH=" + MonthOfYear;
        if (RecurrenceType is 3 or 6 && Instance != 0) rule += ";BYSETPOS=" + Instance;
        if (!NoEndDate && PatternEndDate != default) rule += ";UNTIL=" + TimeManagerItem.Utc(PatternEndDate);
        return rule;
    }
}

public class Attendees(List<string> names) : NumberedList<string>(names)
{
    public bool Add(string name) => Append(name);

    public bool Remove(long index) => RemoveAt(index);
}

public class Categories(List<Category> categories) : NumberedList<Category>(categories)
{
    public bool Add(string name) => Append(new(name));

    public Category? ItemByName(string name) => ItemNamed(name, c => c.Name);

    public bool Remove(long index) => RemoveAt(index);
}

public class Category(string name)
{
    public string Name => name;
}

public class Links(List<Link> links) : NumberedList<Link>(links)
{
    public bool Add(Link link) => Append(link);

    public Link NewLink() => new();

    public bool Remove(long index) => RemoveAt(index);
}

/// <summary>A link of an item to a record; as a string its parts: project, view family, view, key field, key, text, tab-separated.</summary>
public class Link
{
    private string[] parts = ["", "", "", "", "", ""];

    public string Project => parts[0];
    public string ViewFamily => parts[1];
    public string ViewName => parts[2];
    public string PrimaryKeyFldName => parts[3];
    public string PrimaryKeyFldContent => parts[4];
    public string DisplayText => parts[5];

    public string GetLinkAsString() => string.Join("\t", parts);

    public string SetLinkFromString(string link)
    {
        var given = link.Split('\t');
        if (given.Length != parts.Length) throw new COMException($"Ungültiger Verweis: '{link}'.");
        parts = given;
        return GetLinkAsString();
    }

    internal static Link FromString(string link)
    {
        var result = new Link();
        result.SetLinkFromString(link);
        return result;
    }
}
