// Part of the CRM client stand-in: the project's workflows and its schema cache. The client's workflow
// designer can't be had: a workflow file is read the plainest way the stand-in's parts allow, as SQL
// statements run on the project database as given, as the SQL shell runs them (the project itself is
// made of such files). The schema cache is an ini file (as GetIniProfileString reads): a section for each
// view, a "field=declared type" line for each of its fields.
namespace CrmClient;

public partial class Project
{
    /// <summary>Runs the workflow file; false when it is missing or its SQL fails.</summary>
    public bool ExecuteWorkflowByFilename(string filePath) => File.Exists(filePath) && SqlShell.ExecuteCommandRaw(File.ReadAllText(filePath)) >= 0;

    /// <summary>Writes the views and their fields to SchemaCache.ini in ProjectDir; unless silent, the wait dialog shows it meanwhile.</summary>
    public bool CreateSchemaCache(bool silent)
    {
        if (!silent) App.StartWaitDlg("Schema-Cache wird erstellt …", false);
        File.WriteAllLines(Path.Combine(ProjectDir, "SchemaCache.ini"), ViewConfigs.Items.SelectMany(c => c.Fields.Select(f => $"{f.Name}={f.Type}").Prepend($"[{c.Name}]")));
        if (!silent) App.EndWaitDlg();
        return true;
    }
}
