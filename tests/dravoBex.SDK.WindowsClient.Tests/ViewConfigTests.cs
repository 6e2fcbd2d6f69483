/*
 * Reads view configuration metadata through the v13 script objects and through a v12 ViewConfig
 * wrapped around the same COM instance. Field lookups go from name to index, then from index to
 * type, length and decimals. The tests also pin which lookups answer with a sentinel and which
 * throw COMException.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class ViewConfigTests : ClientTest
{
    [Fact]
    public void J10_view_configs_show_the_projects_schema_through_v13_and_v12()
    {
        // Umsatz has type 4, length 12 and 2 decimals; the alias of Strasse is spelled with ß, and
        // one Adressen row has Ort Wien.
        Assert.Equal("Adressen,Kontakte,Dokumente|17|Umsatz 4/12/2 Straße|Firma, PLZ|Ort und Name|Kontakte|AT|Ort Land|1", Js(@"
            var configs = cRM.CurrentProject.ViewConfigs, names = [];
            for (var c of configs) names.push(c.Name);
            var a = configs.ItemByName('Adressen'), i = a.FldIndex('Umsatz'), info = a.AddressInfos.Item(1);
            [names.join(), a.FldCount, a.FldName(i) + ' ' + a.FldType(i) + '/' + a.FldLen(i) + '/' + a.FldDec(i) + ' ' + a.FldAliasByName('Strasse'),
             a.DupeCheckCriteria, a.SortOrderName(2), a.Relations.ItemByName('AdressenKontakte').ForeignViewName,
             a.CodeDefinitions('Land').Item(2), info.FldCity + ' ' + info.FldCountry, a.CreateRecordSet('Ort=Wien').RecCount].join('|')"));

        // The v12 wrapper is built from the v13 object's COMInstance and given the client's
        // internal version before any of its members are used.
        var kontakte = new v12.ViewConfig(Project.ViewConfigs.ItemByName("Kontakte").COMInstance);
        kontakte.SetInternalVersion(CRM.InternalVersion!);
        var datum = kontakte.FldIndex("Datum");
        Assert.Equal(("Datum", 6L, "DATETIME", "Aktivitaeten"), (kontakte.FldName(datum), kontakte.FldType(datum), kontakte.FldTypePhysNative(datum), kontakte.FamilyName));
        // In v13, CodeDefinitions returns a collection read with Item; this v12 call returns a
        // plain list of strings.
        Assert.Equal(["Angebot", "Auftrag", "Anruf"], kontakte.CodeDefinitions("Betreff"));
        Assert.Equal(2, kontakte.CreateRecordSet("AdressID=A1", 0).RecCount);
    }

    [Fact]
    public void Field_metadata_follows_the_declared_types_and_rejects_unknown_fields()
    {
        var adressen = Project.ViewConfigs.ItemByName("Adressen");
        // Meta returns type, physical type, length and decimals for one field, looked up by name.
        long[] Meta(string name)
        {
            var i = adressen.FldIndex(name);
            return [adressen.FldType(i), adressen.FldTypePhys(i), adressen.FldLen(i), adressen.FldDec(i)];
        }
        Assert.Equal([1, 3, 80, 0], Meta("Firma"));
        Assert.Equal([2, 3, 0, 0], Meta("Notiz"));
        Assert.Equal([5, 5, 0, 0], Meta("Geburtstag"));
        Assert.Equal([8, 4, 0, 0], Meta("Bild"));
        // FldIndex ignores case; field 0 is read-only, and a field without an alias reports its
        // own name.
        Assert.Equal((0L, true, false, "Notiz"), (adressen.FldIndex("id"), adressen.FldReadOnly(0), adressen.FldReadOnly(1), adressen.FldAlias(adressen.FldIndex("Notiz"))));

        // One past the end, FldTypePhys answers 0, and FldIndex of an unknown name answers -1,
        // while FldName at that same index throws.
        Assert.Equal((false, -1L, 0L), (adressen.FldExists("Nix"), adressen.FldIndex("Nix"), adressen.FldTypePhys(adressen.FldCount)));
        Assert.Throws<COMException>(() => adressen.FldName(adressen.FldCount));
        Assert.Throws<COMException>(() => adressen.FldAliasByName("Nix"));
        Assert.Throws<COMException>(() => adressen.CodeDefinitions("Nix"));
    }

    [Fact]
    public void Lookups_answer_from_the_views_own_configuration_rows()
    {
        var configs = Project.ViewConfigs;
        var adressen = configs.ItemByName("Adressen");
        var dokumente = configs.ItemByName("Dokumente");
        // Unknown configs and positions past the count give null.
        Assert.Null(configs.ItemByName("Nix"));
        Assert.Null(configs.Item(configs.Count + 1));

        // Relation lookups also ignore case.
        Assert.Equal("Dokumente", adressen.Relations.ItemByName("adressendokumente").ForeignViewName);
        Assert.Null(adressen.Relations.ItemByName("Nix"));
        Assert.Equal(0, configs.ItemByName("Kontakte").Relations.Count);

        var infos = adressen.AddressInfos;
        Assert.Equal("Hauptanschrift", infos.ItemByID(infos.Item(1).ID).Name);
        // A short code or a country name maps to its ISO code, and an unknown code gives an empty
        // string. The reverse lookup accepts lower case and returns a semicolon-separated list.
        Assert.Equal(("DE", "DE", "AT", "", "CH;Schweiz"), (infos.DefaultISOCountry, infos.GetISOCountryFromUserCountryCode("d"),
            infos.GetISOCountryFromUserCountryCode("Österreich"), infos.GetISOCountryFromUserCountryCode("X"), infos.GetUserCountryCodesFromISOCountry("ch")));
        Assert.Equal(0, dokumente.AddressInfos.Count);

        // Dokumente reports its own name as family, no recycle bin, empty dupe criteria and no
        // sort orders.
        Assert.Equal(("Dokumente", false, "", 0L), (dokumente.FamilyName, dokumente.SupportsRecycleBin, dokumente.DupeCheckCriteria, dokumente.SortOrderCount));
        Assert.Throws<COMException>(() => adressen.SortOrderName(adressen.SortOrderCount + 1));
    }
}
