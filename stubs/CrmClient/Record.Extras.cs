// Part of the CRM client stand-in: a record's field contents put on the project's blacklist, its phone
// numbers given to the client's phone manager, and its data transferred by a transfer template.
namespace CrmClient;

public partial class Record
{
    /// <summary>Passes the field's content (trimmed) on; false for an empty field.</summary>
    private bool WithContent(string fieldName, Action<string> use)
    {
        var content = GetContentsByName(fieldName).Trim();
        if (content == "") return false;
        use(content);
        return true;
    }

    /// <summary>Puts the field's content on the blacklist that IsValueBlacklisted reads, unless it is listed already.</summary>
    public bool AddToBlacklist(string fieldName) => WithContent(fieldName, value =>
    {
        if (!Config.Project.IsValueBlacklisted(value)) Config.Project.Execute("INSERT INTO sys_blacklist (pattern) VALUES (@p0)", value);
    });

    /// <summary>Takes the field's content off the blacklist; false for an empty field or one not listed.</summary>
    public bool RemoveFromBlacklist(string fieldName)
        => GetContentsByName(fieldName).Trim() is { Length: > 0 } value && Config.Project.Execute("DELETE FROM sys_blacklist WHERE lower(pattern) = lower(@p0)", value) > 0;

    /// <summary>Puts the field's number into the phone manager's call list, with the record (view and key) as its text.</summary>
    public bool AddToPhoneManager(string fieldName)
        => WithContent(fieldName, number => Config.Project.App.PhoneManager.CallList.Items.Add(new(number, $"{Config.Name}: {Text(Key)}", 0)));

    /// <summary>Dials the field's number through the phone manager.</summary>
    public bool DialNumber(string fieldName) => WithContent(fieldName, Config.Project.App.PhoneManager.Dial);

    /// <summary>
    /// The plainest reading of a transfer template: a text file whose first line names the file that receives
    /// the record's data (relative to the template's folder) and whose other lines are appended to it, each
    /// [Field] replaced by the field's content (the field names in brackets, as formulas write them).
    /// False when the template is missing.
    /// </summary>
    public bool TransferData(string transferTemplate)
    {
        if (!File.Exists(transferTemplate)) return false;
        var lines = File.ReadAllLines(transferTemplate);
        File.AppendAllLines(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(transferTemplate))!, lines[0].Trim()),
            lines.Skip(1).Select(Fill));
        return true;
    }
}
