// Part of the CRM client stand-in: the VAT ID check. Without a check office it checks the format of the
// EU VAT IDs by country prefix and looks the ID up in the project's register of known companies.
using System.Globalization;
using System.Text.RegularExpressions;

namespace CrmClient;

public partial class Project
{
    /// <summary>The number part of an EU VAT ID after its country prefix.</summary>
    private static readonly Dictionary<string, string> VatFormats = (
        @"AT=U\d{8} BE=[01]\d{9} BG=\d{9,10} CY=\d{8}[A-Z] CZ=\d{8,10} DE=\d{9} DK=\d{8} EE=\d{9} EL=\d{9} " +
        @"ES=[A-Z0-9]\d{7}[A-Z0-9] FI=\d{8} FR=[A-Z0-9]{2}\d{9} HR=\d{11} HU=\d{8} IE=\d[A-Z0-9+*]\d{5}[A-Z]{1,2} " +
        @"IT=\d{11} LT=\d{9}|\d{12} LU=\d{8} LV=\d{11} MT=\d{8} NL=\d{9}B\d{2} PL=\d{10} PT=\d{9} RO=\d{2,10} " +
        @"SE=\d{12} SI=\d{8} SK=\d{10} XI=\d{9}|\d{12}|GD\d{3}|HA\d{3}")
        .Split(' ').ToDictionary(f => f.Substring(0, 2), f => $"^(?:{f.Substring(3)})$");

    private static string NormalizedVatID(string vatID) => Regex.Replace(vatID ?? "", @"[\s.\-]", "").ToUpperInvariant();

    private static bool IsVatIDWellFormed(string vatID)
        => vatID.Length > 2 && VatFormats.TryGetValue(vatID.Substring(0, 2), out var format) && Regex.IsMatch(vatID.Substring(2), format);

    private static DateTime? RegisterDate(object? value)
        => DateTime.TryParseExact(value as string, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;

    /// <summary>
    /// Checks vatID2 (asked by the holder of vatID1) and the address given with it. Error codes: 200 valid,
    /// 201 vatID2 malformed, 202 not registered, 203 not valid today, 204 vatID1 malformed, 205 the given
    /// address differs from the registered one. The registered company, address and validity come back
    /// whenever the ID is registered.
    /// </summary>
    public bool CheckVATID(string vatID1, string vatID2, string company, string city, string zip, string street, bool print,
        ref string checkDate, ref string checkTime, ref string errorCode, ref string companyVal, ref string cityVal, ref string zipVal,
        ref string streetVal, ref string validFrom, ref string validTo, ref string connectionError, ref string responseStream)
    {
        var now = DateTime.Now;
        checkDate = now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        checkTime = now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        connectionError = "";
        var (own, asked) = (NormalizedVatID(vatID1), NormalizedVatID(vatID2));
        var row = Query("SELECT * FROM sys_vat_register WHERE vat_id = @p0", asked).FirstOrDefault();
        if (row != null)
            (companyVal, streetVal, zipVal, cityVal, validFrom, validTo) = (row["company"] as string ?? "", row["street"] as string ?? "",
                row["zip"] as string ?? "", row["city"] as string ?? "", row["valid_from"] as string ?? "", row["valid_to"] as string ?? "");
        bool Differs(string given, string registered) => !string.IsNullOrWhiteSpace(given) && !string.Equals(given.Trim(), registered, StringComparison.OrdinalIgnoreCase);
        errorCode = own.Length > 0 && !IsVatIDWellFormed(own) ? "204"
            : !IsVatIDWellFormed(asked) ? "201"
            : row == null ? "202"
            : RegisterDate(row["valid_from"]) > now || RegisterDate(row["valid_to"]) < now.Date ? "203"
            : Differs(company, companyVal) || Differs(city, cityVal) || Differs(zip, zipVal) || Differs(street, streetVal) ? "205"
            : "200";
        responseStream = $"UstId_1={own}\nUstId_2={asked}\nErrorCode={errorCode}\nDatum={checkDate}\nUhrzeit={checkTime}";
        return errorCode == "200";
    }
}
