// Part of the CRM client stand-in: the document manager. It stores a file as a document record (its
// content, name and description) of a document view, related to a record through a relation.
namespace CrmClient;

public class DocMngr(Project project) : ErrorReporting
{
    /// <summary>The fields every document view of the client carries.</summary>
    internal const string FileNameField = "Dateiname", DescriptionField = "Beschreibung", ContentField = "Inhalt";

    public bool AppendFile(Record record, Relation relation, string file, string docDescriptionConfig)
        => AppendFileExt(record, relation, file, docDescriptionConfig) != null;

    /// <summary>The new document record, or null when the file could not be appended (see LastError).</summary>
    public Record? AppendFileExt(Record record, Relation relation, string file, string docDescriptionConfig)
        => Run(() => Append(record, relation, file, docDescriptionConfig), null);

    public Record? AppendFileExt2(string viewName, string recordId, string relationToken, string file, string docDescriptionConfig)
        => Run(() =>
        {
            var record = new Record(project.GetViewConfig(viewName), recordId, null);
            _ = record.Stored;
            return Append(record, project.GetRelation(relationToken), file, docDescriptionConfig);
        }, null);

    private static Record Append(Record record, Relation relation, string file, string docDescriptionConfig)
    {
        if (relation.ViewName != record.Config.Name)
            throw new ArgumentException($"Die Relation '{relation.Name}' gehört nicht zur Ansicht '{record.Config.Name}'.");
        if (record.Key == null) throw new ArgumentException("Der Datensatz ist noch nicht gespeichert.");
        var content = File.ReadAllBytes(ExistingFile(file));
        var document = relation.NewRelatedRecord(record);
        document.SetContentsValueByName(ContentField, content);
        document.SetContentsValueByName(FileNameField, Path.GetFileName(file));
        document.SetContentsValueByName(DescriptionField, Description(file, docDescriptionConfig));
        document.Save();
        return document;
    }

    /// <summary>The description the configuration's first letter asks for; S takes the text after it.</summary>
    private static string Description(string file, string config) => (config.Length > 0 ? char.ToUpperInvariant(config[0]) : ' ') switch
    {
        'C' or 'E' => Path.GetFileName(file),
        'F' => Path.GetFileNameWithoutExtension(file),
        'P' => Path.GetFullPath(file),
        'X' => Path.GetExtension(file).TrimStart('.'),
        'S' => config.Substring(1),
        _ => throw new ArgumentException($"Die Beschreibungsangabe '{config}' ist ungültig.", nameof(config)),
    };
}

public partial class Project
{
    private DocMngr? docMngr;
    public DocMngr DocMngr => docMngr ??= new DocMngr(this);
}
