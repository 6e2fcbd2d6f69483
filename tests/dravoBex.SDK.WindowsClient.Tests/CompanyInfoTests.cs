/*
 * Checks through the script engine that the project's company data and its user-defined items
 * reach JavaScript, including the lookup of an item by name.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class CompanyInfoTests : ClientTest
{
    [Fact]
    public void Script_reads_the_company_data_and_its_user_defined_items()
    {
        // ItemByName matches 'gründungsjahr' to the item 'Gründungsjahr' and yields 1998, while an
        // unknown name gives null.
        Assert.Equal("Beispiel Handels GmbH|Hauptstraße 12|80331|München|Deutschland|+49 89 1234-0|info@beispiel-handel.example|3"
            + "|USt-IdNr=DE123456789:0;Gründungsjahr=1998:1;Handelsregister=HRB 123456, Amtsgericht München:0|1998|true", Js("""
            var c = cRM.CurrentProject.CompanyInfo, items = [];
            for (var i of c.UserDefined) items.push(i.Key + '=' + i.Value + ':' + i.Type);
            [c.Name, c.Street, c.ZIP, c.City, c.Country, c.Phone, c.EMail, c.UserDefined.Count, items.join(';'),
             c.UserDefined.ItemByName('gründungsjahr').Value, c.UserDefined.ItemByName('Steuernummer') === null].join('|')
            """));
    }
}
