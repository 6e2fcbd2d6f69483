// Part of the CRM client stand-in: what a view configuration tells about its table and fields (declared
// types, aliases and flags from sys_fields), its settings (sys_viewsettings), sort orders, relations,
// code lists and address blocks. Fields are counted from 0; FldIndex answers -1 for an unknown name.
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CrmClient;

public partial class ViewConfig
{
    #region Field types
    /// <summary>The client's field types (FldType) by a word of the declared type, first match wins.</summary>
    private static readonly (string Word, long Type)[] FieldTypes =
    [
        ("DATETIME", FieldType.DateTime), ("TIMESTAMP", FieldType.DateTime), ("DATE", FieldType.Date), ("BOOL", FieldType.Boolean),
        ("INT", FieldType.Integer), ("DEC", FieldType.Decimal), ("NUM", FieldType.Decimal), ("REAL", FieldType.Decimal),
        ("FLOA", FieldType.Decimal), ("DOUB", FieldType.Decimal), ("CHAR", FieldType.Text), ("TEXT", FieldType.Memo),
        ("CLOB", FieldType.Memo), ("BLOB", FieldType.Binary),
    ];

    /// <summary>The physical types (FldTypePhys): SQLite's column affinity by its rules, first match wins.</summary>
    private static readonly (string Word, long Type)[] PhysTypes =
        [("INT", PhysType.Integer), ("CHAR", PhysType.Text), ("CLOB", PhysType.Text), ("TEXT", PhysType.Text), ("BLOB", PhysType.Blob),
         ("REAL", PhysType.Real), ("FLOA", PhysType.Real), ("DOUB", PhysType.Real)];

    private static class FieldType
    {
        public const long Unknown = 0, Text = 1, Memo = 2, Integer = 3, Decimal = 4, Date = 5, DateTime = 6, Boolean = 7, Binary = 8;
    }

    /// <summary>Unknown = T_PHYS_UNKNOWN; the others as SQLite's storage classes, Numeric after them.</summary>
    private static class PhysType
    {
        public const long Unknown = 0, Integer = 1, Real = 2, Text = 3, Blob = 4, Numeric = 5;
    }

    private static long TypeOf(string declared, (string Word, long Type)[] types, long otherwise)
        => types.FirstOrDefault(t => declared.Contains(t.Word)) is { Word: not null } match ? match.Type : otherwise;

    /// <summary>Length and decimals of a declared type such as VARCHAR(80) or DECIMAL(12,2); 0 when not given.</summary>
    private static long Size(string declared, int part)
    {
        var match = Regex.Match(declared, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
        return match.Groups[part].Success ? long.Parse(match.Groups[part].Value) : 0;
    }
    #endregion

    #region Fields
    public long FldCount => Fields.Count;

    private Field FieldAt(long index) => index >= 0 && index < Fields.Count
        ? Fields[(int)index]
        : throw new COMException($"Ein Feld mit dem Index {index} gibt es in der Ansicht '{Name}' nicht.");

    /// <summary>A column of the field's row in sys_fields (null when it has none).</summary>
    private object? Setting(Field field, string column)
        => Project.Scalar($"SELECT [{column}] FROM sys_fields WHERE view = @p0 AND field = @p1", Name, field.Name);

    private bool Flag(long index, string column) => Convert.ToInt64(Setting(FieldAt(index), column) ?? 0L) != 0;

    private string FieldAlias(Field field) => Setting(field, "alias") as string ?? field.Name;

    public string FldName(long index) => FieldAt(index).Name;
    public long FldIndex(string fieldName) => Fields.FindIndex(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));
    public bool FldExists(string name) => FldIndex(name) >= 0;
    public long FldType(long index) => TypeOf(FieldAt(index).Type, FieldTypes, FieldType.Unknown);

    /// <summary>T_PHYS_UNKNOWN for a field that cannot be accessed.</summary>
    public long FldTypePhys(long index)
    {
        if (index < 0 || index >= Fields.Count) return PhysType.Unknown;
        var declared = Fields[(int)index].Type;
        return declared == "" ? PhysType.Blob : TypeOf(declared, PhysTypes, PhysType.Numeric);
    }

    public string FldTypePhysNative(long index) => FieldAt(index).Type;
    public long FldLen(long index) => Size(FieldAt(index).Type, 1);
    public long FldDec(long index) => Size(FieldAt(index).Type, 2);
    public string FldAlias(long index) => FieldAlias(FieldAt(index));
    public string FldAliasByName(string name) => FieldAlias(GetField(name));
    public bool FldReadOnly(long index) => Flag(index, "readonly");
    public bool FldCaseSensitive(long index) => Flag(index, "casesensitive");
    public bool FldGDPRActive(long index) => Flag(index, "gdpr");

    /// <summary>The code list of the field (sys_codes); an unknown field is an error.</summary>
    public ItemList<string> CodeDefinitions(string fieldName)
        => new(Project.Query("SELECT code FROM sys_codes WHERE view = @p0 AND field = @p1 ORDER BY idx", Name, GetField(fieldName).Name)
            .Select(r => (string)r["code"]!), c => c);
    #endregion

    #region View
    private object? ViewSetting(string column) => Project.Scalar($"SELECT [{column}] FROM sys_viewsettings WHERE view = @p0", Name);

    public string FamilyName => ViewSetting("family") as string ?? Name;
    public string DupeCheckCriteria => ViewSetting("dupecheck") as string ?? "";
    public bool SupportsRecycleBin => Convert.ToInt64(ViewSetting("recyclebin") ?? 0L) != 0;

    /// <summary>0 for a table, 1 for a database view.</summary>
    public long DBTableType => Project.Scalar("SELECT type FROM sqlite_master WHERE name = @p0 COLLATE NOCASE", DBTableName) as string == "view" ? 1 : 0;

    /// <summary>SQLite's row id: the INTEGER primary key that aliases it, else the hidden rowid.</summary>
    public string RowIDFldName => GetField(PrimaryKeyFldName).Type == "INTEGER" ? PrimaryKeyFldName : "rowid";

    private ItemList<string> SortOrders
        => new(Project.Query("SELECT name FROM sys_sortorders WHERE view = @p0 ORDER BY idx", Name).Select(r => (string)r["name"]!), s => s);

    public long SortOrderCount => SortOrders.Count;

    /// <summary>The name of the sort order at the position, counted from 1.</summary>
    public string SortOrderName(long index) => SortOrders.Item(index)
        ?? throw new COMException($"Eine Sortierung mit dem Index {index} gibt es in der Ansicht '{Name}' nicht.");

    public ItemList<Relation> Relations
        => new(Project.Query("SELECT * FROM sys_relations WHERE view = @p0 ORDER BY rowid", Name).Select(r => new Relation(Project, r)), r => r.Name);

    public ListAddressInfos AddressInfos => new(Project, Name);
    #endregion
}
