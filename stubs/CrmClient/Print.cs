// Part of the CRM client stand-in: printing cards, labels and reports, and the project's instant reports.
// The client's printers and report designer can't be had: the stand-in does the plain form of the work.
// A template is text whose field references [Field] are replaced by the record's contents (the field
// names in brackets, as formulas write them); the rendered records, one after the other, go into the
// output file, whatever the media. The instant reports are the rows of sys_reports, the template text
// in the row.
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CrmClient;

public partial class Record
{
    /// <summary>The template with each [Field] replaced by the field's content; an unknown field is an error.</summary>
    internal string Fill(string template) => Regex.Replace(template, @"\[([^\]]+)\]", m => GetContentsByName(m.Groups[1].Value));

    public bool PrintCard(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, [this], outputFileName);

    public bool PrintLabel(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, [this], outputFileName);

    public bool PrintReport(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, [this], outputFileName);
}

public partial class RecordSet
{
    /// <summary>The set's records, or with range only the current one.</summary>
    internal IEnumerable<Record> Printed(bool range)
        => range ? new[] { CurrentRecord() }.OfType<Record>() : Records;

    public bool PrintCard(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, Printed(range), outputFileName);

    public bool PrintLabel(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, Printed(range), outputFileName);

    public bool PrintReport(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow = false)
        => Config.Project.Print(Project.ReadTemplate(fileName), silent, Printed(range), outputFileName);

    /// <summary>The set's records rendered with the view's instant report of that name into a temp file, shown as the preview.</summary>
    public bool ExecuteInstantReportByName(string name)
    {
        var report = Config.Project.Query("SELECT template FROM sys_reports WHERE name = @p0 AND view = @p1", name, Config.Name).FirstOrDefault();
        if (report == null) return false;
        var output = Config.Project.App.CreateTempFile("Bericht", "txt", true);
        Config.Project.App.Shown.Add($"Vorschau|{name}|{output}|");
        return Config.Project.Print((string)report["template"]!, true, Records, output);
    }
}

public partial class Project
{
    internal static string? ReadTemplate(string path) => File.Exists(path) ? File.ReadAllText(path) : null;

    /// <summary>Renders the records into the output file; false without a template or when the user cancels the print dialog.</summary>
    internal bool Print(string? template, bool silent, IEnumerable<Record> records, string outputFileName)
    {
        if (template == null || !silent && App.DialogMessageBox($"Ausgabe nach '{outputFileName}'", "Drucken", (uint)MessageBoxButtons.OKCancel) != (int)DialogResult.OK)
            return false;
        File.WriteAllText(outputFileName, string.Concat(records.Select(r => r.Fill(template))));
        return true;
    }

    public bool ExecuteInstantReportByName(string media, string outputFileName, string reportName, bool silent = true)
        => InstantReport("name", reportName, outputFileName, silent);

    public bool ExecuteInstantReportByDescription(string media, string outputFileName, string reportDescription, bool silent = true)
        => InstantReport("description", reportDescription, outputFileName, silent);

    /// <summary>The report's records: those of the active view, else of an open view of the report's view, else all of that view.</summary>
    private bool InstantReport(string column, string value, string outputFileName, bool silent)
    {
        var report = Query($"SELECT view, template FROM sys_reports WHERE [{column}] = @p0", value).FirstOrDefault();
        if (report == null) return false;
        var view = (string)report["view"]!;
        var open = ActiveViews.ActiveView?.Name == view ? ActiveViews.ActiveView : ActiveViews.ItemByName(view);
        var set = open?.CurrentRecordSet ?? GetViewConfig(view).CreateRecordSet();
        return Print((string)report["template"]!, silent, set.Records, outputFileName);
    }
}

public partial class View
{
    public void EditReportTemplate(string template) => EditTemplate("Berichtsvorlage bearbeiten", template);

    public void EditMailTemplate(string template) => EditTemplate("E-Mail-Vorlage bearbeiten", template);

    /// <summary>The template file's text, edited by the user and saved back; cancelled leaves the file as it was.</summary>
    private void EditTemplate(string title, string path)
    {
        var text = Project.ReadTemplate(path) ?? "";
        var edited = Project.App.AskUser<string?>("EditTemplate", title, path, text, IntPtr.Zero, owner =>
        {
            var box = new TextBox { Text = text, Multiline = true, ScrollBars = ScrollBars.Both };
            return Application.InputWindow(owner, title, path, box, () => box.Text);
        });
        if (edited != null) File.WriteAllText(path, edited);
    }
}
