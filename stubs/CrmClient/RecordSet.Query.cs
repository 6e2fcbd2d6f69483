// Part of the CRM client stand-in: querying a record set (filters, sort order, searches, aggregates,
// export/import) and the record set's work on all its records.
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace CrmClient;

public partial class RecordSet
{
    /// <summary>Search types of SetFilterByFieldName and SetFilterByCurrentSortOrder.</summary>
    public const long SearchExact = 0, SearchBeginsWith = 1, SearchContains = 2;

    private long sortOrder;
    private List<string>? sortFields;

    /// <summary>The fields of the current sort order (the primary key when none is set).</summary>
    private List<string> SortFields => sortFields ?? [Config.PrimaryKeyFldName];

    /// <summary>The sort order by its index in sys_sortorders (0: the primary key); setting it re-sorts the set.</summary>
    public long SortOrder
    {
        get => sortOrder;
        set
        {
            var fields = value == 0 ? Config.PrimaryKeyFldName : Config.Project.Scalar("SELECT fields FROM sys_sortorders WHERE view = @p0 AND idx = @p1", Config.Name, value) as string
                ?? throw new COMException($"Die Sortierung {value} gibt es in der Ansicht '{Config.Name}' nicht.");
            sortFields = fields.Split(',').Select(f => Config.GetField(f.Trim()).Name).ToList();
            sortOrder = value;
            Requery();
        }
    }

    /// <summary>Selects the records anew with the current condition.</summary>
    internal bool Requery() => Load(Where, Values);

    /// <summary>Selects the records matching the condition; with useCurrentQuery only those of the current set.</summary>
    private bool Select(string where, object?[] values, bool useCurrentQuery) => useCurrentQuery
        ? Load($"({where}) AND {InKeys(values.Length, Keys.Count)}", [.. values, .. Keys])
        : Load(where, values);

    /// <summary>"pk IN (@pFirst, …)" for count keys bound from @pFirst on.</summary>
    private string InKeys(int first, int count)
        => $"[{Config.PrimaryKeyFldName}] IN ({string.Join(", ", Enumerable.Range(first, count).Select(i => "@p" + i))})";

    private bool SelectKeys(ICollection<object?> keys, bool useCurrentQuery) => Select(InKeys(0, keys.Count), [.. keys], useCurrentQuery);

    /// <summary>Selects the records of the view whose row passes the test.</summary>
    private bool SelectRows(Func<Dictionary<string, object?>, bool> matches, bool useCurrentQuery)
        => SelectKeys(Config.Project.Query($"SELECT * FROM {Config.Table}").Where(matches).Select(r => r[Config.PrimaryKeyFldName]).ToList(), useCurrentQuery);

    public bool SetFilterByName(string name, bool useCurrentQuery = false)
        => SetFilter(Config.Project.Scalar("SELECT filter FROM sys_filters WHERE view = @p0 AND name = @p1", Config.Name, name) as string
            ?? throw new COMException($"Den Filter '{name}' gibt es in der Ansicht '{Config.Name}' nicht."), useCurrentQuery);

    public bool SetFilterByPrimaryKey(string primaryKeyContent) => Load($"[{Config.PrimaryKeyFldName}] = @p0", primaryKeyContent);

    /// <summary>Filters by a field's text: exact, beginning or containing (search type); an empty field name takes the sort order's field.</summary>
    public bool SetFilterByFieldName(string fieldName, string contents, long searchType, long caseSensitive, bool useCurrentQuery = false)
    {
        var field = fieldName == "" ? SortFields[0] : Config.GetField(fieldName).Name;
        var comparison = caseSensitive != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        Func<string, bool> matches = searchType switch
        {
            SearchExact => text => string.Equals(text, contents, comparison),
            SearchBeginsWith => text => text.StartsWith(contents, comparison),
            SearchContains => text => text.IndexOf(contents, comparison) >= 0,
            _ => throw new COMException($"Die Suchart {searchType} gibt es nicht."),
        };
        return SelectRows(r => matches(Record.Text(r[field])), useCurrentQuery);
    }

    public bool SetFilterByCurrentSortOrder(string filterContents, long searchType, long caseSensitive, bool useCurrentQuery = false)
        => SetFilterByFieldName("", filterContents, searchType, caseSensitive, useCurrentQuery);

    /// <summary>Runs the SQL as given: a SELECT whose first column holds the primary keys of the records to select.</summary>
    public bool SetFilterDirectSQL(string sqlQuery, bool useCurrentQuery = false)
    {
        using var command = Config.Project.Command(sqlQuery);
        using var reader = command.ExecuteReader();
        var keys = new List<object?>();
        while (reader.Read()) keys.Add(reader.GetValue(0));
        return SelectKeys(keys, useCurrentQuery);
    }

    /// <summary>The view's fields of a kind (EMail, Phone) as sys_matchfields lists them.</summary>
    internal List<string> MatchFields(string kind) => Config.Project.Query("SELECT field FROM sys_matchfields WHERE view = @p0 AND kind = @p1 ORDER BY idx", Config.Name, kind)
        .Select(r => Config.GetField((string)r["field"]!).Name).ToList();

    /// <summary>Selects the records with that address in an email field; reduced: compared without case, spaces, "mailto:" and display name.</summary>
    public bool FindRecordByEmail(string email, bool reduceMail, bool useCurrentQuery = false)
    {
        static string Reduce(string address)
            => Regex.Replace(Regex.Match(address, "<([^>]*)>") is { Success: true } m ? m.Groups[1].Value : address, "^mailto:", "", RegexOptions.IgnoreCase).Trim().ToLowerInvariant();
        var fields = MatchFields("EMail");
        var wanted = reduceMail ? Reduce(email) : email;
        return SelectRows(r => wanted != "" && fields.Any(f => (reduceMail ? Reduce(Record.Text(r[f])) : Record.Text(r[f])) == wanted), useCurrentQuery);
    }

    /// <summary>Selects the records with that number in a phone field, compared by digits ("+" as "00"); reduced, one may go on with more digits (an extension).</summary>
    public bool FindRecordByPhoneNumber(string phoneNo, bool reducePhoneNo, bool useCurrentQuery = false)
    {
        static string Digits(string number) => Regex.Replace(Regex.Replace(number.Trim(), @"^\+", "00"), @"\D", "");
        var wanted = Digits(phoneNo);
        var fields = MatchFields("Phone");
        return SelectRows(r => wanted != "" && fields.Select(f => Digits(Record.Text(r[f])))
            .Any(d => d == wanted || reducePhoneNo && d != "" && (d.StartsWith(wanted) || wanted.StartsWith(d))), useCurrentQuery);
    }

    /// <summary>Selects the other records whose match-key fields (the view's DupeCheckCriteria) hold the given contents (empty ones not compared, case ignored).</summary>
    public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2 = "", string fieldContent3 = "", string fieldContent4 = "",
        string fieldContent5 = "", string fieldContent6 = "", string fieldContent7 = "", string fieldContent8 = "", bool useCurrentQuery = false)
    {
        string[] contents = [fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6, fieldContent7, fieldContent8];
        var given = Config.DupeCheckCriteria.Split([','], StringSplitOptions.RemoveEmptyEntries).Select(f => Config.GetField(f.Trim()).Name)
            .Select((field, i) => (field, content: contents[i]?.Trim() ?? "")).Where(g => g.content != "").ToList();
        return given.Count > 0 && SelectRows(r => Record.Text(r[Config.PrimaryKeyFldName]) != recordId
            && given.All(g => string.Equals(Record.Text(r[g.field]).Trim(), g.content, StringComparison.OrdinalIgnoreCase)), useCurrentQuery);
    }

    /// <summary>The aggregates ("SUM(Umsatz);COUNT(ID)", SQL as given) over the set's records, each by its expression.</summary>
    public DataItem CalcAggregationValues(string aggregationColumnsExpression)
        => new(Config.Project.Query($"SELECT {aggregationColumnsExpression.Replace(';', ',')} FROM {Config.Table} WHERE {InKeys(0, Keys.Count)}", [.. Keys])[0]);

    public RecordSet CreateCopy(object? cursorMode = null)
    {
        var copy = (RecordSet)MemberwiseClone();
        copy.Keys = [.. Keys];
        return copy;
    }

    public bool DeleteAllRecords()
    {
        DeleteKeys(Keys);
        Requery();
        return true;
    }

    /// <summary>Deletes the view's records of these keys, first the records related to them through relations that cascade on delete.</summary>
    internal int DeleteKeys(List<object> keys)
    {
        foreach (var relation in Config.Relations.Items.Where(r => r.CascadeOnDelete))
        {
            var related = new RecordSet(Config.Project.GetViewConfig(relation.ForeignViewName));
            related.Load($"[{relation.ForeignViewFieldName}] IN (SELECT [{relation.FieldName}] FROM {Config.Table} WHERE {InKeys(0, keys.Count)})", [.. keys]);
            related.DeleteKeys(related.Keys);
        }
        return Config.Project.Execute($"DELETE FROM {Config.Table} WHERE {InKeys(0, keys.Count)}", [.. keys]);
    }

    #region Export and import ("CSV:<path>": ';'-separated, a header of field names, texts quoted)
    private static string CsvPath(string format) => format.StartsWith("CSV:", StringComparison.OrdinalIgnoreCase)
        ? format.Substring(4) : throw new COMException($"Das Format '{format}' gibt es nicht.");

    /// <summary>Writes the set's records (without binary fields) to the file.</summary>
    public bool Export(string format)
    {
        var fields = Config.Fields.Where(f => f.Type != "BLOB").Select(f => f.Name).ToList();
        var lines = Records.Select(r => r.Stored)
            .Select(row => string.Join(";", fields.Select(f => row[f] == null ? "" : "\"" + Record.Text(row[f]).Replace("\"", "\"\"") + "\"")));
        File.WriteAllLines(CsvPath(format), lines.Prepend(string.Join(";", fields)));
        return true;
    }

    /// <summary>Reads records from the file: a row whose primary key exists updates that record, the others are added.</summary>
    public bool Import(string format)
    {
        var rows = ReadCsv(File.ReadAllText(CsvPath(format)));
        var header = rows.FirstOrDefault() ?? [];
        var keyColumn = header.FindIndex(h => string.Equals(h, Config.PrimaryKeyFldName, StringComparison.OrdinalIgnoreCase));
        foreach (var row in rows.Skip(1))
        {
            var key = keyColumn >= 0 && row[keyColumn] != "" ? row[keyColumn] : null;
            var exists = key != null && Config.Project.Scalar($"SELECT 1 FROM {Config.Table} WHERE [{Config.PrimaryKeyFldName}] = @p0", key) != null;
            var record = new Record(Config, exists ? key : null, this);
            for (var i = 0; i < header.Count; i++) record.SetContentsValueByName(header[i], i < row.Count && row[i] != "" ? row[i] : null);
            if (!record.Save()) return false;
        }
        Requery();
        return rows.Count > 1;
    }

    private static List<List<string>> ReadCsv(string text)
    {
        var rows = new List<List<string>>();
        var row = new List<string>();
        var cell = new StringBuilder();
        var quoted = false;
        for (var i = 0; i < text.Length; i++)
        {
            var c = text[i];
            if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"') cell.Append(text[++i]);
            else if (c == '"') quoted = !quoted;
            else if (quoted || c != ';' && c != '\n' && c != '\r') cell.Append(c);
            else if (c != '\r')
            {
                row.Add(cell.ToString());
                cell.Clear();
                if (c != '\n') continue;
                rows.Add(row);
                row = [];
            }
        }
        rows.Add([.. row, cell.ToString()]);
        return rows.Where(r => r.Any(c => c != "")).ToList();
    }
    #endregion
}
