// Part of the CRM client stand-in: more of a record set's filters (tag files, geo filters), its current
// record read buffered or synchronized and its synchronization. No geocoding service can be had: the
// coordinates come from the project's own data, the address block's latitude and longitude fields for the
// records and the postcode table sys_postcodes for a searched address; distances are great-circle distances
// (haversine formula) in km.
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CrmClient;

public partial class RecordSet
{
    /// <summary>The stand-in reads each record from the database when its contents are first asked for, buffered or not.</summary>
    public Record? CurrentRecordBuffered() => CurrentRecord();
    public Record? CurrentRecordSynchronized() => CurrentRecord();

    /// <summary>Reads the set's records again from the database; the stand-in keeps all data there, whichever exporter's/importer's format is named.</summary>
    public bool Synchronize(string format)
    {
        Requery();
        return true;
    }

    /// <summary>
    /// Filters by a tag file: the primary keys it lists, one a line, blank lines ignored (".txt" added to a name
    /// without an extension), as SendBulkMail writes them. manFltCombineOption: 0 the current filter and the
    /// tag file, 1 the current filter without the tag file's records, 2 (the default) the tag file alone.
    /// </summary>
    public bool SetFilterByTagFile(string tagFileName, bool useCurrentQuery = false, long manFltCombineOption = 2)
    {
        object?[] keys = [.. File.ReadAllLines(Path.HasExtension(tagFileName) ? tagFileName : tagFileName + ".txt").Select(l => l.Trim()).Where(l => l != "")];
        return manFltCombineOption is 0 or 1
            ? Select($"({Where}) AND {(manFltCombineOption == 1 ? "NOT " : "")}{InKeys(Values.Length, keys.Length)}", [.. Values, .. keys], useCurrentQuery)
            : Select(InKeys(0, keys.Length), keys, useCurrentQuery);
    }

    /// <summary>The coordinate and postcode fields of the view's address block of that name.</summary>
    private (string Latitude, string Longitude, string Zip) GeoFields(string aliasName)
    {
        var block = Config.AddressBlock("name", aliasName);
        string Field(string column) => Config.GetField(block[column] as string ?? "").Name;
        return (Field("latitude"), Field("longitude"), Field("zip"));
    }

    /// <summary>How many records of the set lack coordinates in the address block.</summary>
    public long RecCountWithoutGeoCoordinates(string aliasName)
    {
        var (latitude, longitude, _) = GeoFields(aliasName);
        return Convert.ToInt64(Config.Project.Scalar($"SELECT COUNT(*) FROM {Config.Table} WHERE ([{latitude}] IS NULL OR [{longitude}] IS NULL) AND {InKeys(0, Keys.Count)}", [.. Keys]));
    }

    /// <summary>
    /// Filters by the address's areas: the postcode table's rows whose postcode or city the address names, rated
    /// postcode before city (multipleResultAction 0: the best one, 1: all). geoFilterType 0: the records of the
    /// area's postcode, 1: those within distance km of it. uncodedRecordAction 1 adds the records without
    /// coordinates. filterOperation 0 replaces the set, 1 adds to it, 2 removes from it. False when none is left.
    /// </summary>
    public bool SetFilterByGeo(long geoFilterType, long filterOperation, long uncodedRecordAction, long multipleResultAction, string aliasName, string address,
        long distance, bool useCurrentQuery = false)
    {
        var (latitude, longitude, zip) = GeoFields(aliasName);
        bool Names(object? part) => Record.Text(part) is { Length: > 0 } text && Regex.IsMatch(address, $@"(?<!\w){Regex.Escape(text)}(?!\w)", RegexOptions.IgnoreCase);
        var areas = Config.Project.Query("SELECT * FROM sys_postcodes").Select(p => (p, rating: (Names(p["zip"]) ? 2 : 0) + (Names(p["city"]) ? 1 : 0)))
            .Where(a => a.rating > 0).OrderByDescending(a => a.rating).Select(a => a.p).Take(multipleResultAction == 0 ? 1 : int.MaxValue).ToList();
        bool InArea(Dictionary<string, object?> r) => r[latitude] == null || r[longitude] == null ? uncodedRecordAction == 1
            : areas.Any(a => geoFilterType == 0 ? Record.Text(r[zip]) == Record.Text(a["zip"]) : Km(r[latitude], r[longitude], a["latitude"], a["longitude"]) <= distance);
        var found = Config.Project.Query($"SELECT * FROM {Config.Table}").Where(InArea).Select(r => r[Config.PrimaryKeyFldName]!).ToList();
        List<object> keys = filterOperation switch { 1 => [.. Keys.Union(found)], 2 => [.. Keys.Except(found)], _ => found };
        return SelectKeys(keys, useCurrentQuery);
    }

    /// <summary>The great-circle distance in km of two points given in degrees (haversine formula, earth radius 6371 km).</summary>
    private static double Km(params object?[] degrees)
    {
        var d = degrees.Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture) * Math.PI / 180).ToArray();
        var h = Math.Pow(Math.Sin((d[2] - d[0]) / 2), 2) + Math.Cos(d[0]) * Math.Cos(d[2]) * Math.Pow(Math.Sin((d[3] - d[1]) / 2), 2);
        return 2 * 6371 * Math.Asin(Math.Sqrt(h));
    }
}

public partial class ViewConfig
{
    /// <summary>The view's address block whose column (id or name) holds the value, the first one for ""; an unknown block is an error.</summary>
    internal Dictionary<string, object?> AddressBlock(string column, string value)
        => Project.Query($"SELECT * FROM sys_addressinfos WHERE view = @p0 AND (@p1 = '' OR {column} = @p1 COLLATE NOCASE) ORDER BY rowid", Name, value).FirstOrDefault()
           ?? throw new COMException($"Den Adressblock '{value}' gibt es in der Ansicht '{Name}' nicht.");
}
