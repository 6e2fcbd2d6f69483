// Logging in, the project's facts, properties and texts, the VAT ID check and script contexts.
using System.Runtime.InteropServices;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

/// <summary>
/// These tests use the project the base opened or log in again, and they check script results
/// joined by '|'.
/// </summary>
public class ClientProjectTests : ClientTest
{
    private string ProjectFile => Client.CurrentProject!.FilePath;

    [Fact]
    public void J6_login_opens_the_project_and_Dispose_closes_it()
    {
        // Before Dispose the project has one view open. Afterwards the ActiveViews list taken
        // earlier is empty and CurrentProject is null.
        Assert.Equal($"Beispiel|Beispielprojekt|{{6F1C2A4E-0B7D-4C58-9E21-3A5D7B9C0E11}}|{WorkDir}|{ProjectFile}|Beispiel|bernd|4|bernd|true|1|0", Js($@"
            var p = cRM.Login('{ProjectFile}', 'bernd', 'bernd1');
            var facts = [p.Name, p.Title, p.ID, p.ProjectDir, p.FilePath, p.DatabaseName, p.CurrentUser, p.DBSystemType, cRM.CurrentProject.CurrentUser];
            var views = p.ActiveViews, open = views.Count;
            p.Dispose();
            facts.concat(cRM.CurrentProject === null, open, views.Count).join('|')"));
        Assert.Null(Client.CurrentProject);
    }

    [Fact]
    public void Login_fails_for_a_wrong_password_and_a_missing_project()
    {
        // The path is read before the failed logins. A failed login leaves CurrentProject null,
        // and ProjectFile would then fail.
        var file = ProjectFile;
        Assert.Contains("Kennwort falsch", Assert.Throws<COMException>(() => CRM.Login(file, "admin", "falsch")).Message);
        Assert.Null(CRM.CurrentProject);
        Assert.Contains("nicht gefunden", Assert.Throws<COMException>(() => CRM.Login(file + ".fehlt", "admin", "geheim")).Message);
    }

    [Fact]
    public void J7_properties_texts_and_config_files_come_back_with_defaults_when_missing()
    {
        // The messages file sits in Resources under the project directory, and the spaces around
        // '=' are dropped from both key and text.
        Directory.CreateDirectory(Path.Combine(WorkDir, "Resources"));
        File.WriteAllLines(Path.Combine(WorkDir, "Resources", "Meldungen.txt"), ["Gruss = Hallo %1 im Projekt %2"]);
        File.WriteAllText(Path.Combine(WorkDir, "ein.cfg"), "Inhalt");
        // Global property names ignore case ('land'). The blacklist matches addresses regardless
        // of case and matches whole domains. A missing text gives an empty string, while a missing
        // fetched file and an empty store name give false. DBAuthenticationInfo returns
        // 'DBAuthenticationInfo=' (21 characters) followed by the encrypted connection string.
        // After logging in again, only the global property carries over; the user and session
        // values return their defaults.
        Assert.Equal("DE|blau|1|std|weg|true|true|false|Hallo Anna im Projekt Beispiel||true|true|false|false|Server=dbhost;Database=Beispiel;User=sa;Password=pw;WindowsAuth=False|DE|-|-", Js($@"
            var p = cRM.CurrentProject, dir = '{WorkDir}';
            p.SetGlobalProperty('Land', 'DE'); p.SetUserProperty('Farbe', 'blau'); p.SetSessionProperty('Schritt', '1');
            var r = [p.GetGlobalProperty('land', '-'), p.GetUserProperty('Farbe', '-'), p.GetSessionProperty('Schritt', '-'), p.GetGlobalProperty('Fehlt', 'std')];
            p.RemoveSessionProperty('Schritt');
            r.push(p.GetSessionProperty('Schritt', 'weg'), p.IsValueBlacklisted('Spam@Example.com'), p.IsValueBlacklisted('x@wegwerf.example'), p.IsValueBlacklisted('anna@example.org'),
                p.GetMessageText('Meldungen.txt', 'Gruss', 'Anna', p.Name), p.GetMessageText('', 'Fehlt'),
                p.StoreConfigFile(dir + '/ein.cfg', 'projekt.cfg'), p.FetchConfigFile('projekt.cfg', dir + '/aus.cfg'), p.FetchConfigFile('fehlt.cfg', dir + '/aus.cfg'), p.StoreConfigFile(dir + '/ein.cfg', ''));
            cRM.SetDBConnectInfo('dbhost', 'sa', 'pw', false, 4);
            var info = p.DBAuthenticationInfo('schlüssel');
            r.push(info.indexOf('DBAuthenticationInfo=') == 0 ? cRM.Decrypt(info.substring(21), 'schlüssel') : info);
            var q = cRM.Login(p.FilePath, 'bernd', 'bernd1');
            r.concat(q.GetGlobalProperty('Land', '-'), q.GetUserProperty('Farbe', '-'), q.GetSessionProperty('Schritt', '-')).join('|')"));
        Assert.Equal("Inhalt", File.ReadAllText(Path.Combine(WorkDir, "aus.cfg")));
    }

    [Fact]
    public void J8_VAT_ID_check_returns_the_registered_address_and_JS_dates()
    {
        // Spaces and dots in the own ID are accepted, as are lower case in the checked ID and the
        // city in lower case. ValidFrom month 2 means March, since JS months count from 0.
        Assert.Equal("true|200|Muster Handel GmbH|Hauptstraße 1|10115|Berlin|true|2010-2|null|true|true|", Js(@"
            var r = cRM.CurrentProject.CheckVATID('DE 987.654.321', 'de123456789', 'Muster Handel GmbH', 'berlin', '', '', false);
            [r.Result, r.ErrorCode, r.Name, r.Street, r.ZIP, r.City, r.ValidFrom instanceof Date, r.ValidFrom.getFullYear() + '-' + r.ValidFrom.getMonth(),
             String(r.ValidTo), r.DateTime instanceof Date, Math.abs(r.DateTime - new Date()) < 60000, r.ConnectionError].join('|')"));
    }

    [Fact]
    public void VAT_ID_check_names_format_register_validity_and_address_faults()
    {
        // trim removes the trailing space left when Name is empty. A short own ID gives 204 and an
        // 8-digit DE ID gives 201. DE999999999 gives 202, the AT ID 203, a different company 205,
        // and a valid FR ID 200.
        Assert.Equal("false 204 Muster Handel GmbH|false 201|false 202|false 203 Beispiel Bau GmbH|false 205 Muster Handel GmbH|true 200 Exemple SARL", Js(@"
            function check(own, id, company) { var r = cRM.CurrentProject.CheckVATID(own, id, company, '', '', '', false); return [r.Result, r.ErrorCode, r.Name].join(' ').trim(); }
            [check('DE12', 'DE123456789', ''), check('', 'DE12345678', ''), check('', 'DE999999999', ''), check('', 'ATU12345678', ''),
             check('', 'DE123456789', 'Andere GmbH'), check('ATU99999999', 'FR12345678901', '')].join('|')"));
    }

    [Fact]
    public void J16_script_context_values_round_trip_through_the_script()
    {
        var file = Path.Combine(WorkDir, "skript.js");
        File.WriteAllText(file, "ScriptContext.SetProperty('Datei', 'gelesen')");
        File.WriteAllText(file + ".lauf", "cRM.CurrentProject.SetSessionProperty('Lauf', 'Datei')");
        // 2 * 21 is 42. After RemoveProperty('a') three properties remain with Name first, and an
        // index past the end returns the default.
        Assert.Equal("true|42 Anna 2024|3|Name|std|weg|true|gelesen|true|Code|true|Datei|false|false|0", Js($@"
            var p = cRM.CurrentProject, c = p.CreateScriptContext();
            c.SetProperty('a', 2); c.SetProperty('Name', 'Anna'); c.SetProperty('Tag', new Date(2024, 0, 2));
            var r = [c.ExecuteScriptByCode(""ScriptContext.SetProperty('Ergebnis', ScriptContext.GetProperty('a') * 21 + ' ' + ScriptContext.GetProperty('Name') + ' ' + ScriptContext.GetProperty('Tag').getFullYear()); ScriptContext.RemoveProperty('a')"")];
            r.push(c.GetProperty('Ergebnis'), c.PropertyCount, c.GetPropertyKey(0), c.GetProperty(5, 'std'), c.GetProperty('a', 'weg'),
                c.ExecuteScriptByFileName('{file}'), c.GetProperty('Datei'),
                p.ExecuteScriptByCode(""cRM.CurrentProject.SetSessionProperty('Lauf', 'Code')""), p.GetSessionProperty('Lauf', '-'),
                p.ExecuteScriptByFilename('{file}.lauf'), p.GetSessionProperty('Lauf', '-'), c.ExecuteScriptByCode('nichtDa()'), c.ExecuteScriptByFileName('{file}.fehlt'));
            c.ClearProperties();
            r.concat(c.PropertyCount).join('|')"));
        // Only the failing code shows an error naming it; the missing file returns false without a
        // dialog.
        Assert.Contains("nichtDa", Client.Shown.Single());
    }
}
