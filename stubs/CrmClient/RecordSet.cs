// Part of the CRM client stand-in: a record set, the primary keys of a view's records that match its
// filter, in sort order, with a current position.
namespace CrmClient;

public partial class RecordSet
{
    internal readonly ViewConfig Config;
    internal List<object> Keys = [];
    internal int Position = -1;

    /// <summary>The condition of the current selection and its values, for a re-query.</summary>
    internal string Where = All;
    internal object?[] Values = [];
    internal const string All = "1 = 1";

    /// <summary>A record set of the view; it selects its records with the first Load.</summary>
    internal RecordSet(ViewConfig config) => Config = config;

    /// <summary>Selects the records matching the WHERE clause (values bound as @p0, @p1, …).</summary>
    internal bool Load(string where, params object?[] values)
    {
        Keys = Config.Project.Query($"SELECT [{Config.PrimaryKeyFldName}] AS pk FROM {Config.Table} WHERE {where} ORDER BY {OrderBy}", values)
            .Select(r => r["pk"]!).ToList();
        (Where, Values) = (where, values);
        Position = Keys.Count > 0 ? 0 : -1;
        return Keys.Count > 0;
    }

    /// <summary>The ORDER BY of the current sort order, the primary key last.</summary>
    internal string OrderBy => string.Join(", ", SortFields.Append(Config.PrimaryKeyFldName).Distinct().Select(f => $"[{f}]"));

    public string ViewName => Config.Name;
    public long RecCount => Keys.Count;
    public bool HasMultipleRecords => Keys.Count > 1;

    /// <summary>Filters by a field-name expression "Field=Value" (all records when empty).</summary>
    public bool SetFilter(string filterContents, bool useCurrentQuery = false)
    {
        var parts = filterContents.Split(['='], 2);
        if (parts.Length < 2) return Select(All, [], useCurrentQuery);
        return Select($"[{Config.GetField(parts[0].Trim()).Name}] = @p0", [parts[1].Trim()], useCurrentQuery);
    }

    public bool MoveFirst() => MoveTo(0);
    public bool MoveLast() => MoveTo(Keys.Count - 1);
    public bool MoveNext() => MoveTo(Position + 1);
    public bool MovePrevious() => MoveTo(Position - 1);

    private bool MoveTo(int position)
    {
        if (position < 0 || position >= Keys.Count) return false;
        Position = position;
        return true;
    }

    /// <summary>The record at the current position, or null when there is none.</summary>
    public Record? CurrentRecord() => Position >= 0 && Position < Keys.Count ? new Record(Config, Keys[Position], this) : null;

    /// <summary>The set's records in order.</summary>
    internal IEnumerable<Record> Records => Keys.Select(key => new Record(Config, key, this));

    /// <summary>A new, unsaved record of the view.</summary>
    public Record NewRecord() => new(Config, null, this);
}
