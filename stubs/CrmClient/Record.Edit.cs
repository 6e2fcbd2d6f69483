// Part of the CRM client stand-in: editing a record (formulas, binary fields, locks, favourites and
// history, related records) and appending records through a relation.
using System.Globalization;
using System.Runtime.InteropServices;

namespace CrmClient;

public partial class Record
{
    public bool Editable => !LockedByOther;
    public bool Deletable => Key != null && !LockedByOther;

    public bool SetContentsByNameToNull(string fieldName) => SetContentsValueByName(fieldName, null);

    /// <summary>
    /// A formula is an SQL expression over the record's fields (e.g. "[Vorname] || ' ' || [Name]",
    /// "[Umsatz] * 2"), run as given on the record's current contents, changed or stored.
    /// </summary>
    public object? GetContentsValueByFormula(string formula)
    {
        var fields = Config.Fields;
        return Config.Project.Scalar($"SELECT {formula} FROM (SELECT {string.Join(", ", fields.Select((f, i) => $"@p{i} AS [{f.Name}]"))})",
            fields.Select(f => Raw(f.Name)).ToArray());
    }

    public string GetContentsByFormula(string formula) => Text(GetContentsValueByFormula(formula));
    public bool SetContentsByFormula(string fieldName, string formula) => SetContentsByName(fieldName, GetContentsByFormula(formula));
    public bool SetContentsValueByFormula(string fieldName, string formula) => SetContentsValueByName(fieldName, GetContentsValueByFormula(formula));

    /// <summary>Reads a binary field's content from a file; a missing file gives false.</summary>
    public bool SetContentsByNameFromFile(string fieldName, string fileName)
        => File.Exists(fileName) && SetContentsValueByName(fieldName, File.ReadAllBytes(fileName));

    /// <summary>Writes a binary field's content to a file; an empty field gives false.</summary>
    public bool GetContentsByNameToFile(string name, string file)
    {
        if (Value(name) is not byte[] content) return false;
        File.WriteAllBytes(file, content);
        return true;
    }

    #region Locks: held by one record object of the project at a time
    private string LockID => $"{Config.Name}\n{Key}";
    private bool LockedByOther => Config.Project.Locks.TryGetValue(LockID, out var holder) && holder != this;

    /// <summary>Locks the stored record for this object; fails while another holds it (or, when asked, without changes).</summary>
    public bool Lock(bool checkForModifiedFields = false)
    {
        if (Key == null || LockedByOther || checkForModifiedFields && Changes.Count == 0) return false;
        Config.Project.Locks[LockID] = this;
        return true;
    }

    public bool Unlock() => Key != null && !LockedByOther && Config.Project.Locks.Remove(LockID);
    #endregion

    public bool AddToFavorites() => Note("INSERT OR IGNORE INTO sys_favorites (user, view, recordkey) VALUES (@p0, @p1, @p2)");

    public bool AddToHistory() => Note("INSERT INTO sys_history (user, view, recordkey, visited) VALUES (@p0, @p1, @p2, @p3)");

    /// <summary>Notes the stored record for the current user in a sys_ table.</summary>
    private bool Note(string sql)
    {
        if (Key == null) return false;
        Config.Project.Execute(sql, Config.Project.CurrentUser, Config.Name, Key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        return true;
    }

    /// <summary>The records related to this one through the named relation of its view.</summary>
    public RecordSet GetRelationalRecordSet(string relationField, object? cursorMode = null)
    {
        var relation = Config.Project.GetRelation(relationField);
        if (relation.ViewName != Config.Name) throw new COMException($"Die Relation '{relationField}' gehört nicht zur Ansicht '{Config.Name}'.");
        return relation.RecordsOf(this);
    }
}

public partial class RecordSet
{
    /// <summary>Relates the current record to the current record of the open view of the relation's master view, then re-queries.</summary>
    public bool RelationalAppend(string name)
    {
        var relation = Config.Project.GetRelation(name);
        var master = Config.Project.ActiveViews.ItemByName(relation.ViewName)?.CurrentRecord;
        return master != null && Append(relation, master.Value(relation.FieldName));
    }

    /// <summary>Relates the current record through the relation to the master whose field holds the parameter, then re-queries.</summary>
    public bool RelationalAppendDirect(Relation relation, string parameter) => Append(relation, parameter);

    private bool Append(Relation relation, object? masterValue)
    {
        if (relation.ForeignViewName != Config.Name) throw new COMException($"Die Relation '{relation.Name}' führt nicht zur Ansicht '{Config.Name}'.");
        var record = CurrentRecord();
        if (record == null || !record.SetContentsValueByName(relation.ForeignViewFieldName, masterValue) || !record.Save()) return false;
        Requery();
        return true;
    }
}

public partial class Project
{
    /// <summary>The locked records by view and key, with the record object holding each.</summary>
    internal readonly Dictionary<string, Record> Locks = [];
}
