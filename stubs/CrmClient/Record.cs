// Part of the CRM client stand-in: one record of a view, read from and saved to its table.
using System.Globalization;
using System.Runtime.InteropServices;

namespace CrmClient;

public partial class Record
{
    internal readonly ViewConfig Config;
    internal readonly RecordSet? Owner;
    internal object? Key;
    private Dictionary<string, object?>? stored;
    internal readonly Dictionary<string, object?> Changes = new(StringComparer.OrdinalIgnoreCase);

    internal Record(ViewConfig config, object? key, RecordSet? owner)
    {
        Config = config;
        Key = key;
        Owner = owner;
    }

    /// <summary>The record's stored columns (none for a new record).</summary>
    internal Dictionary<string, object?> Stored => stored ??= Key == null
        ? new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        : Config.Project.Query($"SELECT * FROM {Config.Table} WHERE [{Config.PrimaryKeyFldName}] = @p0", Key).FirstOrDefault()
          ?? throw new COMException($"Der Datensatz '{Key}' der Ansicht '{Config.Name}' existiert nicht mehr.");

    /// <summary>The field's content, changed or stored; a date as DateTime.</summary>
    internal object? Value(string fieldName)
    {
        var field = Config.GetField(fieldName);
        var value = Raw(field.Name);
        return value is string text && field.Type.StartsWith("DATE") && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : value;
    }

    /// <summary>The field's content as the table holds it, changed or stored.</summary>
    private object? Raw(string name) => Changes.TryGetValue(name, out var changed) ? changed : Stored.TryGetValue(name, out var s) ? s : null;

    public string GetContentsByName(string name) => Text(Value(name));

    /// <summary>A content as text: a date as dd.MM.yyyy, a number in the invariant form, null as "".</summary>
    internal static string Text(object? content) => content switch
    {
        null => "",
        DateTime date => date.ToString("dd.MM.yyyy" + (date.TimeOfDay == TimeSpan.Zero ? "" : " HH:mm:ss"), CultureInfo.InvariantCulture),
        IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
        var value => value.ToString(),
    };

    public object? GetContentsValueByName(string fieldName) => Value(fieldName);

    /// <summary>Sets a field's content; dates and numbers are stored in the table's plain form.</summary>
    public bool SetContentsValueByName(string fieldName, object? content)
    {
        var field = Config.GetField(fieldName);
        Changes[field.Name] = content switch
        {
            DateTime date => date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            string text when field.Type.StartsWith("DATE") && DateTime.TryParseExact(text, ["dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                => date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            _ => content,
        };
        return true;
    }

    public bool SetContentsByName(string fieldName, string contents) => SetContentsValueByName(fieldName, contents);

    /// <summary>Writes the changes: an UPDATE of the stored record (taking on a changed key), or an INSERT with a new key.</summary>
    public bool Save()
    {
        if (Changes.Count == 0 && Key != null) return true;
        if (LockedByOther || !RaiseSaving()) return false;
        var project = Config.Project;
        if (Key == null)
        {
            var key = Changes.TryGetValue(Config.PrimaryKeyFldName, out var given) && given != null ? given : Guid.NewGuid().ToString("B").ToUpperInvariant();
            Changes[Config.PrimaryKeyFldName] = key;
            var names = Changes.Keys.ToList();
            project.Execute($"INSERT INTO {Config.Table} ({string.Join(", ", names.Select(n => $"[{n}]"))}) VALUES ({string.Join(", ", names.Select((_, i) => $"@p{i}"))})",
                names.Select(n => Changes[n]).ToArray());
            Key = key;
            Owner?.Keys.Add(key);
        }
        else
        {
            var names = Changes.Keys.ToList();
            project.Execute($"UPDATE {Config.Table} SET {string.Join(", ", names.Select((n, i) => $"[{n}] = @p{i}"))} WHERE [{Config.PrimaryKeyFldName}] = @p{names.Count}",
                names.Select(n => Changes[n]).Append(Key).ToArray());
            var newKey = Changes.TryGetValue(Config.PrimaryKeyFldName, out var changed) ? changed! : Key;
            if (Owner != null && Owner.Keys.IndexOf(Key) is var i and >= 0) Owner.Keys[i] = newKey;
            Key = newKey;
        }
        Changes.Clear();
        stored = null;
        return true;
    }

    /// <summary>Deletes the record (and the records related through relations that cascade on delete) from its table and its record set.</summary>
    public bool Delete()
    {
        if (Key == null || LockedByOther) return false;
        var deleted = new RecordSet(Config).DeleteKeys([Key]) > 0;
        Owner?.Keys.Remove(Key);
        return deleted;
    }
}
