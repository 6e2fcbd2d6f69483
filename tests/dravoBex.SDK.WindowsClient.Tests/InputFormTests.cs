/*
 * Exercises the input form of the Adressen view through the v13 script API and through a v12
 * wrapper around the same COM object. It checks that edits stay in the form until Save and only
 * then show up in the database.
 */
using Xunit;
using InputForm12 = dravoBex.SDK.WindowsClient.v12.InputForm;
using InputForm13 = dravoBex.SDK.WindowsClient.v13.InputForm;

namespace dravoBex.SDK.WindowsClient.Tests;

public class InputFormTests : ClientTest
{
    /// <summary>The stored content of a field of an address, read anew from the database.</summary>
    private string Stored(string field) => Client.CurrentProject!.OpenNewViewByName("Adressen").CurrentRecord!.GetContentsByName(field);

    [Fact]
    public void Input_form_edits_saves_and_shows_the_views_current_record()
    {
        // The answer taken by the drop-down dialog below, which selects the contact K2.
        Client.UserAnswers.Enqueue("K2");
        var result = (string)Js("""
            var form = cRM.CurrentProject.OpenNewViewByName("Adressen", "").CurrentInputForm(0);
            var picked = form.DialogSelectRecordDropDown(cRM.CurrentProject.OpenNewViewByName("Kontakte", "").CurrentRecordSet);
            [form.ViewName, form.GetContentsByName("Firma"), form.GetContentsValueByName("Umsatz"),
             form.SetContentsByName("Ort", "Augsburg"), form.GetContentsByName("Ort"),
             form.Containers.ItemByName("Kommunikation").Name, form.Containers.ItemByName("Fehlt") === null,
             form.WebElements.ItemByName("Karte").ID, form.WebElements.ItemByName("Fehlt") === null,
             form.ActivateCardPage("Notizen"), form.ActivateCardPage("Fehlt"),
             form.ShowField("Umsatz"), form.ShowField("Bild"), form.SetFocusToField("EMail", 1),
             picked.GetContentsByName("Betreff"), form.GetContentsByFormula("[Vorname] || ' ' || [Ort]"),
             form.GetContentsValueByFormula("[Umsatz] * 2") === 25001].join("|")
            """);
        // GetContentsValueByFormula doubles Umsatz, 12500.5, to 25001; unknown containers, web
        // elements and card pages give null or false.
        Assert.Equal("Adressen|Müller GmbH|12500.5|true|Augsburg|Kommunikation|true|Karte|true|true|false|true|false|true|Auftrag|Max Augsburg|true", result);
        Assert.Contains("SelectRecordDropDown|Kontakte|3|", Client.Shown);
        // SetContentsByName changed only the form, not the database.
        Assert.Equal("München", Stored("Ort"));
        Assert.Equal("true|0|true|false", Js("""form.ConvertToLatestVersion(); [form.GetHwndByName("Ort") > 0, form.GetHwndByName("Bild"), form.InvokeContextMenu("Notizen", 7), form.InvokeContextMenu("Fehlt", 7)].join("|")"""));
        Assert.True((bool)Js("form.Save()"));
        Assert.Equal("Augsburg", Stored("Ort"));
        // Update reloads the record, which replaces the unsaved Nirgendwo with the saved Augsburg.
        Assert.Equal("Nirgendwo|Augsburg", Js("""[form.SetContentsByName("Ort", "Nirgendwo") && form.GetContentsByName("Ort"), form.Update() && form.GetContentsByName("Ort")].join("|")"""));

        // The v12 wrapper shares the form's COM object and receives the application's internal
        // version before it is used.
        var form12 = new InputForm12(((InputForm13)Js("form")).COMInstance);
        form12.SetInternalVersion(CRM.InternalVersion!);
        Assert.True(form12.SetContentsValueByName("Geburtstag", new DateTime(1971, 4, 16)) && form12.Save());
        form12.UpdateAllContainers();
        Assert.Equal(new DateTime(1971, 4, 16), form12.GetContentsValueByName("Geburtstag"));
        // The stored content of the date reads as 16.04.1971.
        Assert.Equal("16.04.1971", Stored("Geburtstag"));
        Assert.Equal(("Anschrift", "Karte"), (form12.Containers.ItemByName("Anschrift").Name, form12.WebElements.ItemByName("Karte").ID));
        // An empty answer cancels the drop-down, which then returns null.
        Client.UserAnswers.Enqueue("");
        Assert.Null(form12.DialogSelectRecordDropDown(Project.OpenNewViewByName("Kontakte").CurrentRecordSet, 0, "Profil"));
    }
}
