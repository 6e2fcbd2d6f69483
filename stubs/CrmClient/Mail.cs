// Part of the CRM client stand-in: mail from records and record sets, and references to records. The
// client's mail program can't be had: each mail goes out as Application.SendMail writes it. A mail
// template is a print template (Print.cs) whose first line is the subject and the rest the message text.
// A record's address is the first filled e-mail field of its view (sys_matchfields, as FindRecordByEmail
// reads it); a record reference is the tab-separated form of a to-do's Link.
namespace CrmClient;

public partial class Record
{
    private string EMailAddress => new RecordSet(Config).MatchFields("EMail").Select(GetContentsByName).FirstOrDefault(a => a != "") ?? "";

    /// <summary>The template filled and mailed to the record's address; false when the address is empty.</summary>
    internal bool MailFilled(string template, string files, long showDialog)
    {
        var lines = Fill(template).Split(['\n'], 2);
        return Config.Project.App.SendMail(EMailAddress, lines[0].TrimEnd('\r'), lines.Length > 1 ? lines[1] : "", files, showDialog);
    }

    public bool SendSingleMail(string templatePath, string files = "") => Project.ReadTemplate(templatePath) is { } template && MailFilled(template, files, 0);

    public bool SendSingleMailDialog(string templatePath, string files = "") => Project.ReadTemplate(templatePath) is { } template && MailFilled(template, files, 1);

    /// <summary>files: separated by ',' (or ';').</summary>
    public bool SendMailDirect(string eMailAddress, string subject, string contents, string files)
        => Config.Project.App.SendMail(eMailAddress, subject, contents, files.Replace(',', ';'), 0);

    /// <summary>The view's alias and the record's first filled text field (else its key); "" for a new record.</summary>
    public string GetRecordRefDescription() => Key == null ? "" : $"{Config.Alias}: " + (Config.Fields
        .Where(f => f.Type.Contains("CHAR") && f.Name != Config.PrimaryKeyFldName).Select(f => GetContentsByName(f.Name)).FirstOrDefault(t => t != "") ?? Text(Key));

    /// <summary>Project, view family, view, key field, key and description, tab-separated.</summary>
    private string RecordRef => string.Join("\t", Config.Project.Name, Config.FamilyName, Config.Name, Config.PrimaryKeyFldName, Text(Key), GetRecordRefDescription());

    public bool SaveRecordRef(string fileName)
    {
        if (Key == null) return false;
        File.WriteAllText(fileName, RecordRef);
        return true;
    }

    /// <summary>The content followed by a line with the record's reference.</summary>
    public bool SendRecordRef(string emailAddress, string subject, string content)
        => Key != null && Config.Project.App.SendMail(emailAddress, subject, content + "\n" + RecordRef, "", 0);
}

public partial class RecordSet
{
    /// <summary>
    /// The template filled and mailed for each record; the keys of the records not sent go into the error
    /// tag file, those sent into the other (when named), one a line (".txt" added to a name without an
    /// extension). True when all were sent; false without the template.
    /// </summary>
    public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent = true, string tagFileRecordsSuccessfullySent = "",
        string attachmentFiles = "", bool showDialog = false)
    {
        if (Project.ReadTemplate(templatePath) is not { } template) return false;
        var sent = Records.ToLookup(r => r.MailFilled(template, attachmentFiles, showDialog ? 1 : 0), r => Record.Text(r.Key));
        static void Tag(string path, IEnumerable<string> keys) => File.WriteAllLines(Path.HasExtension(path) ? path : path + ".txt", keys);
        Tag(errorTagFilePath, sent[false]);
        if (tagFileRecordsSuccessfullySent != "") Tag(tagFileRecordsSuccessfullySent, sent[true]);
        return !sent[false].Any();
    }

    public bool SendMailDialog(string address, string subject, string contents, string files = "") => Config.Project.App.SendMail(address, subject, contents, files, 1);

    /// <summary>The older name of SendMailDialog; showDialog is ignored.</summary>
    public bool SendMAPIMail(string address, string subject, string contents, string files, long showDialog) => SendMailDialog(address, subject, contents, files);
}
