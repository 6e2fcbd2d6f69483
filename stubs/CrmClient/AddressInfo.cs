// Part of the CRM client stand-in: the address blocks of a view (sys_addressinfos), i.e. which of its
// fields make up an address, and the country codes users type for an ISO country (sys_countries).
namespace CrmClient;

public class AddressInfo(Dictionary<string, object?> row)
{
    private string Column(string name) => row[name] as string ?? "";

    public string ID => Column("id");
    public string Name => Column("name");
    public string FldStreet => Column("street");
    public string FldHousenumber => Column("housenumber");
    public string FldZip => Column("zip");
    public string FldCity => Column("city");
    public string FldCountry => Column("country");
    public string FldFederalState => Column("federalstate");
    public string FldCounty => Column("county");
    public string FldAdministrativeDistrict => Column("district");
}

public class ListAddressInfos(Project project, string viewName)
    : ItemList<AddressInfo>(project.Query("SELECT * FROM sys_addressinfos WHERE view = @p0 ORDER BY rowid", viewName).Select(r => new AddressInfo(r)), a => a.Name)
{
    public AddressInfo? ItemByID(string addressInfoID) => Items.FirstOrDefault(a => string.Equals(a.ID, addressInfoID, StringComparison.OrdinalIgnoreCase));

    /// <summary>The project's ISO country for addresses without a country.</summary>
    public string DefaultISOCountry => project.Scalar("SELECT value FROM sys_project WHERE key = @p0", "DefaultISOCountry") as string ?? "";

    /// <summary>The ISO country of a code a user typed (e.g. "D" → "DE"); "" when unknown.</summary>
    public string GetISOCountryFromUserCountryCode(string userCountryCode)
        => project.Scalar("SELECT iso FROM sys_countries WHERE usercode = @p0", userCountryCode) as string ?? "";

    /// <summary>The codes users type for the ISO country, joined by ";".</summary>
    public string GetUserCountryCodesFromISOCountry(string isoCountry)
        => string.Join(";", project.Query("SELECT usercode FROM sys_countries WHERE iso = @p0 COLLATE NOCASE ORDER BY rowid", isoCountry).Select(r => r["usercode"]));
}
