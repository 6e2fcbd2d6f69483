// Part of the CRM client stand-in: the email tool, the client's link to a mail-hosting system. Its
// recipient lists and mailings are kept in the project database (sys_email_ tables). Nothing is sent:
// a mailing's results are computed from its recipient lists (an invalid address bounces).
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace CrmClient;

public class EmailTool(Project project) : ErrorReporting
{
    internal readonly Project Project = project;
    private readonly Dictionary<string, string> options = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The connected mail system: the stand-in's own (nothing is sent), with the client's title and version.</summary>
    public string Name => $"{Project.App.AppTitle} Mail {Project.App.ProductVersion >> 16}.{Project.App.ProductVersion & 0xFFFF:000}";

    public EmailToolMailing? CreateMailing(string mailingName, string mailingDescription)
        => Run(() => Described(new EmailToolMailing(this, null), mailingName, mailingDescription), null);

    public EmailToolRecipientList? CreateRecipientList(string name, string description, string attributesStructureFileName)
        => Run(() => Described(new EmailToolRecipientList(this, null, attributesStructureFileName), name, description), null);

    private static T Described<T>(T created, string name, string description) where T : EmailObject
    {
        created.Properties["Name"] = name;
        created.Properties["Description"] = description;
        return created;
    }

    public EmailToolMailing? GetMailing(string mailingId) => Run(() => new EmailToolMailing(this, mailingId), null);

    public EmailToolRecipientList? GetRecipientList(string mailingListID, string attributesStructureFileName)
        => Run(() => new EmailToolRecipientList(this, mailingListID, attributesStructureFileName), null);

    /// <summary>Adds the recipient list to the stored mailing; its other settings stay as they are.</summary>
    public EmailToolMailing? ExtentMailing(string mailingId, string mailingListId) => Run(() =>
    {
        var mailing = new EmailToolMailing(this, mailingId);
        mailing.Add(mailingListId);
        mailing.Store();
        return mailing;
    }, null);

    /// <summary>All mailings, or those that go to the recipient list of that id.</summary>
    public DataCollection GetMailingLists(string mailingListID = "") => Objects(EmailToolMailing.Kind,
        mailingListID == "" ? "" : "AND id IN (SELECT mailing FROM sys_email_mailinglists WHERE list = @p1)", mailingListID);

    public DataCollection GetRecipientLists() => Objects(EmailToolRecipientList.Kind, "");

    /// <summary>The folders the recipient lists are filed in (their property Folder).</summary>
    public DataCollection GetRecipientFolders() => new(Project.Query(
        "SELECT DISTINCT p.value AS Name FROM sys_email_properties p JOIN sys_email_objects o ON o.id = p.owner WHERE o.kind = @p0 AND p.name = 'Folder' ORDER BY 1",
        EmailToolRecipientList.Kind).Select(r => new DataItem(r)));

    /// <summary>Each stored object of the kind as its ID and properties.</summary>
    private DataCollection Objects(string kind, string condition, params object?[] values) => new(Project
        .Query($"SELECT id FROM sys_email_objects WHERE kind = @p0 {condition} ORDER BY id", [kind, .. values])
        .Select(r => new DataItem(new Dictionary<string, object?>(Properties((string)r["id"]!)) { ["ID"] = r["id"] })));

    internal Dictionary<string, object?> Properties(string owner) => Project
        .Query("SELECT name, value FROM sys_email_properties WHERE owner = @p0", owner)
        .ToDictionary(r => (string)r["name"]!, r => r["value"], StringComparer.OrdinalIgnoreCase);

    /// <summary>Sets an option of the mail-hosting system (kept for the session).</summary>
    public bool SetOption(string option, string value)
    {
        if (string.IsNullOrEmpty(option)) return false;
        options[option] = value;
        return true;
    }
}

/// <summary>A recipient list or mailing: its id, its properties and whether it is stored.</summary>
public abstract class EmailObject : ErrorReporting
{
    internal readonly EmailTool Tool;
    private readonly string kind;
    internal readonly Dictionary<string, object?> Properties;

    /// <summary>A new object (no id) or the stored one of that id.</summary>
    internal EmailObject(EmailTool tool, string kind, string? id)
    {
        Tool = tool;
        this.kind = kind;
        if (id != null) MustExist(tool, kind, id);
        ID = id ?? Guid.NewGuid().ToString("B").ToUpperInvariant();
        Properties = tool.Properties(ID);
    }

    public string ID { get; }
    public bool Exists => Tool.Project.Scalar("SELECT 1 FROM sys_email_objects WHERE id = @p0", ID) != null;

    public bool SetProperty(string name, object? value) => Run(() =>
    {
        if (string.IsNullOrEmpty(name)) throw new ArgumentException("Der Name der Eigenschaft fehlt.");
        Properties[name] = value;
        return true;
    }, false);

    public object? GetProperty(string name) => Properties.TryGetValue(name, out var value) ? value : null;

    /// <summary>Writes the object and its properties.</summary>
    internal virtual void Store()
    {
        var project = Tool.Project;
        project.Execute("INSERT OR IGNORE INTO sys_email_objects (id, kind) VALUES (@p0, @p1)", ID, kind);
        project.Execute("DELETE FROM sys_email_properties WHERE owner = @p0", ID);
        foreach (var property in Properties)
            project.Execute("INSERT INTO sys_email_properties (owner, name, value) VALUES (@p0, @p1, @p2)", ID, property.Key, property.Value);
    }

    /// <summary>Throws when no object of the kind is stored under the id.</summary>
    internal static void MustExist(EmailTool tool, string kind, string id)
    {
        if (!Equals(tool.Project.Scalar("SELECT kind FROM sys_email_objects WHERE id = @p0", id), kind))
            throw OLEError.NotFound($"{kind} '{id}' gibt es im Projekt nicht.", id);
    }
}

public class EmailToolRecipientList : EmailObject
{
    internal const string Kind = "Empfängerliste";
    private readonly string[] attributes;
    private readonly List<(string Operation, string EMail, string Sql, object?[] Values)> pending = [];
    private List<DataItem> results = [];

    /// <summary>The attribute structure is the first line of the CSV file: the names of the fields kept per recipient.</summary>
    internal EmailToolRecipientList(EmailTool tool, string? id, string attributesStructureFileName) : base(tool, Kind, id)
    {
        attributes = Names(string.IsNullOrEmpty(attributesStructureFileName) ? "" : File.ReadLines(ExistingFile(attributesStructureFileName)).FirstOrDefault());
    }

    private static string[] Names(string? list) => (list ?? "").Split([',', ';'], StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToArray();

    #region Operations (kept until Save)
    private const string Insert = "INSERT OR IGNORE INTO sys_email_recipients (list, email, view, record, attributes) VALUES (@p0, @p1, @p2, @p3, @p4)";
    private const string Update = "UPDATE sys_email_recipients SET email = @p1, attributes = @p4 WHERE list = @p0 AND view = @p2 AND record = @p3";
    private const string Delete = "DELETE FROM sys_email_recipients WHERE list = @p0 AND email = @p1";
    private const string Subscribe = "UPDATE sys_email_recipients SET subscribed = @p2 WHERE list = @p0 AND email = @p1";
    private const string Change = "UPDATE sys_email_recipients SET email = @p2 WHERE list = @p0 AND email = @p1";

    public long AddRecord(Record record) => Queue("AddRecord", [record], null, Insert);
    public long AddRecordSet(RecordSet recordSet) => Queue("AddRecord", recordSet.Records, null, Insert);
    public long UpdateRecord(Record record) => Queue("UpdateRecord", [record], null, Update);
    public long UpdateRecordSet(RecordSet recordSet) => Queue("UpdateRecord", recordSet.Records, null, Update);
    public bool RemoveRecord(Record record, string mailFieldName) => Queue("RemoveRecord", [record], mailFieldName, Delete) > 0;
    public bool RemoveRecordSet(RecordSet recordSet, string mailFieldName) => Queue("RemoveRecord", recordSet.Records, mailFieldName, Delete) > 0;
    public bool SubscribeRecord(Record record, string mailFieldName) => Queue("SubscribeRecord", [record], mailFieldName, Subscribe, 1) > 0;
    public bool UnsubscribeRecord(Record record, string mailFieldName) => Queue("UnsubscribeRecord", [record], mailFieldName, Subscribe, 0) > 0;

    public bool ChangeEmailAddress(string currentEmailAddress, string newEmailAddress) => Run(() =>
    {
        if (string.IsNullOrWhiteSpace(currentEmailAddress) || string.IsNullOrWhiteSpace(newEmailAddress)) return false;
        pending.Add(("ChangeEmailAddress", currentEmailAddress, Change, [ID, currentEmailAddress, newEmailAddress.Trim()]));
        return true;
    }, false);

    /// <summary>The record's address from the mail field (the view's EMail field when none is named).</summary>
    private static string Address(Record record, string? mailFieldName) => record.GetContentsByName(string.IsNullOrEmpty(mailFieldName) ? "EMail" : mailFieldName!).Trim();

    /// <summary>Queues the operation for each record with an address; the count of those queued.</summary>
    private long Queue(string operation, IEnumerable<Record> records, string? mailFieldName, string sql, params object?[] values) => Run(() =>
    {
        var queued = 0L;
        foreach (var record in records)
        {
            var address = Address(record, mailFieldName);
            if (address == "") continue;
            pending.Add((operation, address, sql, sql is Insert or Update
                ? [ID, address, record.Config.Name, Convert.ToString(record.Key, CultureInfo.InvariantCulture), Attributes(record)]
                : [ID, address, .. values]));
            queued++;
        }
        return queued;
    }, 0L);

    /// <summary>The record's contents of the list's attribute fields its view has, as name=value pairs.</summary>
    private string Attributes(Record record) => string.Join("&", attributes
        .Where(a => record.Config.Fields.Any(f => string.Equals(f.Name, a, StringComparison.OrdinalIgnoreCase)))
        .Select(a => Uri.EscapeDataString(a) + "=" + Uri.EscapeDataString(record.GetContentsByName(a))));

    /// <summary>The operations not saved yet.</summary>
    public DataCollection OperationStatus => new(pending.Select(op => Result(op.Operation, op.EMail, "Pending")));

    /// <summary>The results of the operations the last Save carried out.</summary>
    public DataCollection GetOperationResults() => new(results);

    private static DataItem Result(string operation, string address, string status)
        => new(new Dictionary<string, object?> { ["Operation"] = operation, ["EMail"] = address, ["Status"] = status });

    /// <summary>Stores the list and carries out the queued operations; their results.</summary>
    public DataCollection? Save() => Run(() =>
    {
        Store();
        results = pending.Select(op =>
        {
            string status;
            try
            {
                status = Tool.Project.Execute(op.Sql, op.Values) > 0 ? "OK" : op.Sql == Insert ? "AlreadyListed" : "NotListed";
            }
            catch (SqliteException e)
            {
                status = e.Message;
            }
            return Result(op.Operation, op.EMail, status);
        }).ToList();
        pending.Clear();
        return new DataCollection(results);
    }, null);
    #endregion

    #region Recipients
    public DataCollection GetAllRecipients(string attributeFields = "") => Recipients("1 = 1", attributeFields);
    public DataCollection GetSubscribers(string attributeFields = "") => Recipients("subscribed = 1", attributeFields);
    public DataCollection GetUnsubscribers() => Recipients("subscribed = 0", "");

    public DataCollection? GetRecipientStatus(Record record, string mailFieldName)
        => Run(() => Recipients("email = @p1", "", Address(record, mailFieldName)), null);

    /// <summary>The stored recipients as EMail, Subscribed and the attributes asked for (all when none are named).</summary>
    private DataCollection Recipients(string condition, string? attributeFields, params object?[] values)
    {
        var wanted = Names(attributeFields);
        return new(Tool.Project.Query($"SELECT * FROM sys_email_recipients WHERE list = @p0 AND {condition} ORDER BY email", [ID, .. values]).Select(r =>
        {
            var stored = ((string?)r["attributes"] ?? "").Split(['&'], StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('='))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]), StringComparer.OrdinalIgnoreCase);
            var item = new Dictionary<string, object?> { ["EMail"] = r["email"], ["Subscribed"] = Convert.ToInt64(r["subscribed"]) != 0 };
            foreach (var name in wanted.Length > 0 ? wanted : stored.Keys.ToArray()) item[name] = stored.TryGetValue(name, out var value) ? value : null;
            return new DataItem(item);
        }));
    }
    #endregion
}

public class EmailToolMailing : EmailObject
{
    internal const string Kind = "Mailing";
    private readonly List<string> lists;

    internal EmailToolMailing(EmailTool tool, string? id) : base(tool, Kind, id)
    {
        lists = tool.Project.Query("SELECT list FROM sys_email_mailinglists WHERE mailing = @p0", ID).Select(r => (string)r["list"]!).ToList();
    }

    /// <summary>0 not saved, 1 saved, 2 saved with results (recipients in its stored lists).</summary>
    public long Status => !Exists ? 0
        : Tool.Project.Scalar("SELECT 1 FROM sys_email_recipients WHERE list IN (SELECT list FROM sys_email_mailinglists WHERE mailing = @p0)", ID) == null ? 1 : 2;

    public bool AddRecipientList(string recipientListId) => Run(() =>
    {
        Add(recipientListId);
        return true;
    }, false);

    /// <summary>Adds a stored recipient list (an unknown id is an error).</summary>
    internal void Add(string recipientListId)
    {
        MustExist(Tool, EmailToolRecipientList.Kind, recipientListId);
        if (!lists.Contains(recipientListId)) lists.Add(recipientListId);
    }

    internal override void Store()
    {
        base.Store();
        Tool.Project.Execute("DELETE FROM sys_email_mailinglists WHERE mailing = @p0", ID);
        foreach (var list in lists) Tool.Project.Execute("INSERT INTO sys_email_mailinglists (mailing, list) VALUES (@p0, @p1)", ID, list);
    }

    /// <summary>Stores the mailing; its id.</summary>
    public string Save() => Run(() =>
    {
        Store();
        return ID;
    }, "");

    /// <summary>Shows the stored mailing in the client's window.</summary>
    public bool Display() => Run(() =>
    {
        MustExist(Tool, Kind, ID);
        Tool.Project.App.Shown.Add($"Mailing: {GetProperty("Name")}");
        return true;
    }, false);

    public EmailToolMailingResults? GetResults() => Run(() =>
    {
        MustExist(Tool, Kind, ID);
        return new EmailToolMailingResults(Tool.Project, ID);
    }, null);
}

/// <summary>A mailing's results: each recipient of its stored lists once, delivered, bounced or unsubscribed.</summary>
public class EmailToolMailingResults : ErrorReporting
{
    private static readonly Regex ValidAddress = new(@"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$");
    private static readonly string[] Statuses = ["Delivered", "Bounced", "Unsubscribed"];
    private readonly List<DataItem> recipients;

    internal EmailToolMailingResults(Project project, string mailingId)
    {
        recipients = project.Query("SELECT email, MIN(subscribed) AS subscribed FROM sys_email_recipients WHERE list IN " +
                                   "(SELECT list FROM sys_email_mailinglists WHERE mailing = @p0) GROUP BY email ORDER BY email", mailingId)
            .Select(r => new DataItem(new Dictionary<string, object?>
            {
                ["EMail"] = r["email"],
                ["Status"] = Convert.ToInt64(r["subscribed"]) == 0 ? "Unsubscribed" : ValidAddress.IsMatch((string)r["email"]!) ? "Delivered" : "Bounced",
            })).ToList();
    }

    private IEnumerable<DataItem> With(string status) => recipients.Where(r => Equals(r.Values["Status"], status));

    public DataCollection GetMailingRecipients() => new(recipients);
    public DataCollection GetBounces() => new(With("Bounced"));

    /// <summary>The recipients of that report type (a status), or one line per report type with its count.</summary>
    public DataCollection GetReports(string reportType = "") => reportType != ""
        ? new(With(reportType))
        : new(Statuses.Select(s => new DataItem(new Dictionary<string, object?> { ["ReportType"] = s, ["Count"] = (long)With(s).Count() })));

    public DataItem GetStatistics() => new(Statuses.ToDictionary(s => s, s => (object?)(long)With(s).Count())) { Values = { ["Recipients"] = (long)recipients.Count } };
}

public partial class Project
{
    private EmailTool? emailTool;
    public EmailTool EmailTool => emailTool ??= new EmailTool(this);
}
