// Part of the CRM client stand-in: a view configuration, i.e. a view's table in the project database
// (registered in sys_views) and its fields as the table declares them.
using System.Runtime.InteropServices;

namespace CrmClient;

public partial class ViewConfig
{
    internal readonly Project Project;
    private List<Field>? fields;

    internal ViewConfig(Project project, Dictionary<string, object?> row)
    {
        Project = project;
        Name = (string)row["name"]!;
        Alias = row["alias"] as string ?? Name;
        DBTableName = (string)row["tablename"]!;
        PrimaryKeyFldName = (string)row["primarykey"]!;
        TagID = row["tagid"] as string ?? "";
    }

    public string Name { get; }
    public string Alias { get; }
    public string DBTableName { get; }
    public string PrimaryKeyFldName { get; }
    internal string TagID { get; }

    /// <summary>The table's name quoted for SQL (names come from the project's own configuration).</summary>
    internal string Table => $"[{DBTableName}]";

    /// <summary>A field of the view: its column in the table.</summary>
    internal class Field(string name, string type)
    {
        public string Name { get; } = name;
        public string Type { get; } = type;
    }

    internal List<Field> Fields => fields ??= Project.Query($"PRAGMA table_info({Table})")
        .Select(c => new Field((string)c["name"]!, ((string?)c["type"] ?? "").ToUpperInvariant())).ToList();

    /// <summary>The field of that name; an unknown name is an error.</summary>
    internal Field GetField(string name) => Fields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
        ?? throw new COMException($"Das Feld '{name}' gibt es in der Ansicht '{Name}' nicht.");

    /// <summary>A record set on all records of the view, or those matching the initial filter.</summary>
    public RecordSet CreateRecordSet(string initialOptions = "", object? cursorMode = null)
    {
        var recordSet = new RecordSet(this);
        recordSet.SetFilter(initialOptions ?? "");
        return recordSet;
    }
}

public partial class Project
{
    /// <summary>The configuration of the named view.</summary>
    internal ViewConfig GetViewConfig(string viewName)
    {
        var row = Query("SELECT * FROM sys_views WHERE name = @p0", viewName).FirstOrDefault()
            ?? throw new COMException($"Die Ansicht '{viewName}' gibt es im Projekt nicht.");
        return new ViewConfig(this, row);
    }
}
