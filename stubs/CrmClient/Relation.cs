// Part of the CRM client stand-in: a relation between two views (registered in sys_relations): the
// records of the foreign view whose foreign field holds the value of this view's field.
using System.Runtime.InteropServices;

namespace CrmClient;

public partial class Relation
{
    internal readonly Project Project;

    internal Relation(Project project, Dictionary<string, object?> row)
    {
        Project = project;
        Name = (string)row["name"]!;
        Alias = row["alias"] as string ?? Name;
        ViewName = (string)row["view"]!;
        FieldName = (string)row["field"]!;
        ForeignViewName = (string)row["foreignview"]!;
        ForeignViewFieldName = (string)row["foreignfield"]!;
        RelType = Convert.ToInt64(row["reltype"] ?? 1L);
        CascadeOnDelete = Convert.ToInt64(row["cascade"] ?? 0L) != 0;
    }

    public string Name { get; }
    public string Alias { get; }
    internal string ViewName { get; }
    public string FieldName { get; }
    public string ForeignViewName { get; }
    public string ForeignViewFieldName { get; }
    public long RelType { get; }
    public bool CascadeOnDelete { get; }

    /// <summary>The foreign view's records related to the record.</summary>
    internal RecordSet RecordsOf(Record record)
    {
        var recordSet = new RecordSet(Project.GetViewConfig(ForeignViewName));
        recordSet.Load($"[{recordSet.Config.GetField(ForeignViewFieldName).Name}] = @p0", record.Value(FieldName));
        return recordSet;
    }

    /// <summary>A new record of the foreign view, related to the record.</summary>
    internal Record NewRelatedRecord(Record record)
    {
        var related = RecordsOf(record).NewRecord();
        related.SetContentsValueByName(ForeignViewFieldName, record.Value(FieldName));
        return related;
    }
}

public partial class Project
{
    /// <summary>The relation of that name; an unknown name is an error.</summary>
    internal Relation GetRelation(string name)
    {
        var row = Query("SELECT * FROM sys_relations WHERE name = @p0", name).FirstOrDefault()
            ?? throw new COMException($"Die Relation '{name}' gibt es im Projekt nicht.");
        return new Relation(this, row);
    }
}
