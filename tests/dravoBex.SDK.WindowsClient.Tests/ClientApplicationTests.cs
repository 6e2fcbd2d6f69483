// Attaching to the client, its facts, version guards, dialogs, utilities and HTTP.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces;
using dravoBex.SDK.WindowsClient.v13;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

/// <summary>
/// Each test works on a running client from the ClientTest base, either through CRMApplication and
/// CRM or through scripts run by Js. The scripts join their results with '|', so one string
/// assertion checks them all.
/// </summary>
public class ClientApplicationTests : ClientTest
{
    /// <summary>
    /// The client runs inside the test process, so this process's id is the one
    /// GetInstanceByProcessId finds.
    /// </summary>
    private static int Pid => Process.GetCurrentProcess().Id;

    [Fact]
    public void J1_attaches_to_the_client_of_the_process_and_reads_its_facts()
    {
        var crm = CRMApplication.GetInstanceByProcessId(Pid);
        Assert.Same(Client, crm.COMInstance);
        Assert.Equal("13.005", crm.InternalVersion!.ToString());
        // 851973 is (13 << 16) | 5, the packed form of the 13.005 read above. Visible and
        // NonInteractive are set first, so they read back as false and true.
        Assert.Equal($"CRM-Client (Stand-in)|{Client.AppDir}|851973|851973|{Pid}|{Client.TempDir}|2|false|1031|false|true|localhost|4|3",
            Js("cRM.Visible = false; cRM.NonInteractive = true; [cRM.AppTitle, cRM.AppDir, cRM.ProductVersion, cRM.Version, cRM.ProcessID, cRM.TempDir, " +
               "cRM.Edition, cRM.TrialVersion, cRM.UILanguageID, cRM.Visible, cRM.NonInteractive, cRM.DBServerName, cRM.DBSystemType, cRM.DBSystemVersion].join('|')"));
    }

    [Fact]
    public void Attaching_fails_for_a_negative_pid_another_process_and_without_a_running_client()
    {
        // A negative id is refused as out of range. Stop comes last, so the other-process case
        // still meets a running client and gets its own message.
        Assert.Throws<ArgumentOutOfRangeException>(() => CRMApplication.GetInstanceByProcessId(-1));
        Assert.Contains("Kein CRM-Client mit der Prozess-ID", Assert.Throws<COMException>(() => CRMApplication.GetInstanceByProcessId((uint)Pid + 1)).Message);
        Client.Stop();
        Assert.Contains("läuft nicht", Assert.Throws<COMException>(() => CRMApplication.GetInstanceByProcessId(Pid)).Message);
    }

    [Fact]
    public void J3_dialogs_show_what_they_got_and_return_the_users_answer()
    {
        // Each dialog takes the next queued answer. The fifteen answers feed, in order, the
        // fourteen script dialogs and then the typed message box.
        foreach (var answer in new object[] { 6, 2, 1, "Ein Wert", "Zeile 1\nZeile 2", "Nein", "Vielleicht", "Rot\tBlau", "/tmp/a.txt", "/tmp", 0x00FF00,
                     "Hauptstraße 1, Berlin", "https://app.example/cb?code=42", "https://anders.example/?code=1", 6 })
            Client.UserAnswers.Enqueue(answer);
        // Each call shapes its answer. The input box cuts 'Ein Wert' to its 4 allowed characters.
        // Choice boxes return the 1-based position of the chosen text (Nein 2, Vielleicht 3).
        // 0x00FF00 comes back as 65280. A redirect outside the given callback URL yields an empty
        // string.
        Assert.Equal("6|2|1|Ein |Zeile 1\nZeile 2|2|3|Rot\tBlau|/tmp/a.txt|/tmp|65280|Hauptstraße 1, Berlin|https://app.example/cb?code=42|", Js(@"[
            cRM.DialogMessageBox('Text', 'Titel', 4 + 32), cRM.DialogMessageBox('Betreff', 'Text', 'Titel', 1, 77),
            cRM.DialogMessageBoxAuto('Text', 'Titel', 0, 'auto-1'), cRM.DialogInputBox('Wert?', 'Eingabe', 'alt', 0, 4),
            cRM.DialogInputBoxMultiline('Notiz?'), cRM.DialogChoiceMessageBox('Welche?', 'Wahl', 'Ja\tNein', 32, true),
            cRM.DialogChoiceMessageBox('Welche?', 'Wahl', ['Ja', 'Nein', 'Vielleicht'], 32, true),
            cRM.DialogSelectString('Farben', 'Rot\tGrün\tBlau', 1, true, false, ''), cRM.DialogSelectFile('Datei', true, '/tmp', 'Text|*.txt', 0),
            cRM.DialogSelectDir('Ordner', true, '/tmp', 0), cRM.DialogSelectColor(255), cRM.DialogAddressAssistant(1, 'Hauptstr. 1'),
            cRM.OAuthRedirectDialog('https://login.example/auth', 'https://app.example/cb'),
            cRM.OAuthRedirectDialog('https://login.example/auth', 'https://app.example/cb')].join('|')"));
        // The typed overload passes YesNo (4) and Question (32), logged as the same 36 as the
        // script's 4 + 32. It maps the answer 6 to DialogResult.Yes.
        Assert.Equal(DialogResult.Yes, ((ICRMApplication)CRM).DialogMessageBox("Frage", "Text", "Titel", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (IntPtr)5));
        // Shown holds one entry per dialog. Index 1 shows that subject and text are joined by a
        // newline, and index 7 that the string selection lists its items sorted.
        Assert.Equal(["MessageBox|Titel|Text|36", "MessageBox|Titel|Betreff\nText|1|77", "MessageBoxAuto|Titel|Text|0 auto-1",
            "ChoiceMessageBox|Wahl|Welche?|Ja\tNein\tVielleicht", "SelectString||Farben|Blau\tGrün\tRot", "MessageBox|Titel|Frage\nText|36|5"],
            new[] { 0, 1, 2, 6, 7, 14 }.Select(i => Client.Shown[i]));

        Js("cRM.StartWaitDlg('Bitte warten', true); cRM.SetWaitDlgText('Schritt 2')");
        Assert.False(CRM.CheckAbortedWaitDlg());
        // The wait dialog is the open form titled like the client, and clicking its only button
        // marks it aborted.
        System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f.Text == Client.AppTitle).Controls.OfType<Button>().Single().PerformClick();
        Assert.True(CRM.CheckAbortedWaitDlg());
        CRM.EndWaitDlg();
        // EndWaitDlg closes the form. Each text the wait dialog showed adds an entry after the
        // fifteen dialog entries.
        Assert.Empty(System.Windows.Forms.Application.OpenForms);
        Assert.Equal(["WaitDlg|CRM-Client (Stand-in)|Bitte warten|", "WaitDlg|CRM-Client (Stand-in)|Schritt 2|"], Client.Shown.Skip(15));
    }

    [Fact]
    public void J4_utilities_round_trip_and_convert()
    {
        // GetMessageText reads this file from Resources/de under AppDir and fills %1 and %2 with
        // the arguments that follow the key.
        Directory.CreateDirectory(Path.Combine(Client.AppDir, "Resources", "de"));
        File.WriteAllLines(Path.Combine(Client.AppDir, "Resources", "de", "Texte.txt"), ["Gruss=Hallo %1, willkommen in %2!"]);
        var attachment = Path.Combine(WorkDir, "Anlage.txt");
        File.WriteAllText(attachment, "Anlage");
        // Encrypt yields hex that differs on each call yet still decrypts. The doubled braces are
        // C# escapes, so the GUID pattern is braces around 36 characters. HTML to text drops tags,
        // decodes entities and turns </p> and <br/> into newlines, while the reverse escapes < and
        // turns newlines into <br>. Menu 0, a missing attachment, a blank recipient and an empty
        // store name each give false.
        Assert.Equal("true|Geheimnis äöü|true|true|Hallo & Welt\nZeile\nEnde|a &lt; b<br>c|true|true|Wert|def|Hallo Anna, willkommen in CRM!|true|false|true|false|false|false|true|dbhost|2", Js($@"
            var enc = cRM.Encrypt('Geheimnis äöü', 'schlüssel'), guid = cRM.CreateGUID(), d = new Date(2024, 6, 1, 12, 30), u = cRM.ConvertLocalToUTCDateTime(d);
            cRM.SetIniProfileString('Sektion', 'Name', 'Wert', 'test.ini');
            cRM.PerformanceCounterCreate('Zähler'); cRM.PerformanceCounterHit('Zähler'); cRM.PerformanceCounterHit('Zähler', 'zwei');
            cRM.DebugOutput('Hallo Debug');
            cRM.SetDBConnectInfo('dbhost', 'sa', 'pw', false, 2);
            [/^[0-9A-F]+$/.test(enc) && enc != cRM.Encrypt('Geheimnis äöü', 'schlüssel'), cRM.Decrypt(enc, 'schlüssel'), /^{{[0-9A-F-]{{36}}}}$/.test(guid), guid != cRM.CreateGUID(),
             cRM.ConvertHTML2PlainText('<p>Hallo &amp;\n <b>Welt</b></p>Zeile<br/>Ende'), cRM.ConvertPlainText2HTML('a < b\nc'),
             u.getHours() == d.getUTCHours() && u.getDate() == d.getUTCDate(), cRM.ConvertUTCToLocalDateTime(u).getTime() == d.getTime(),
             cRM.GetIniProfileString('Sektion', 'Name', 'def', 'test.ini'), cRM.GetIniProfileString('Sektion', 'Fehlt', 'def', 'test.ini'),
             cRM.GetMessageText('Texte.txt', 'Gruss', 'Anna', 'CRM'), cRM.InvokeMenu(4711, true), cRM.InvokeMenu(0, true),
             cRM.SendMail('a@example.org;b@example.org', 'Betreff', 'Inhalt', '{attachment}', 0), cRM.SendMail('a@example.org', 'x', 'y', '/fehlt.txt', 0),
             cRM.SendMail(' ', 'x', 'y', '', 0), cRM.StoreGlobalConfigFile('{attachment}', ''),
             cRM.StoreGlobalConfigFile('{attachment}', 'global.cfg') && cRM.FetchGlobalConfigFile('global.cfg', '{WorkDir}/zurück.cfg'),
             cRM.DBServerName, cRM.DBSystemType].join('|')"));
        Assert.Equal("Anlage", File.ReadAllText(Path.Combine(WorkDir, "zurück.cfg")));
        Assert.Equal(["[Sektion]", "Name=Wert"], File.ReadAllLines(Path.Combine(Client.AppDir, "test.ini")));
        // A hit without a second argument is recorded as an empty string.
        Assert.Equal(["", "zwei"], Client.PerformanceCounters["Zähler"]);
        Assert.Equal([4711L], Client.InvokedMenus);
        Assert.Equal("Hallo Debug", File.ReadAllText(Path.Combine(Client.AppDir, "DebugOutput.log")).Trim());
        var mail = File.ReadAllText(Directory.GetFiles(Path.Combine(Client.AppDir, "Mail")).Single());
        // Recipients separated by semicolons appear joined by a comma and a space.
        Assert.Contains("a@example.org, b@example.org", mail);
        Assert.Contains("Anlage.txt", mail);

        var pkce = Js("JSON.parse(cRM.CreatePKCEVerifierAndChallenge())") as dynamic;
        string verifier = pkce.code_verifier;
        using var sha = SHA256.Create();
        // The challenge must be the unpadded base64url SHA-256 of the verifier, the S256 method of
        // PKCE, and the verifier must be 43 URL-safe characters.
        Assert.Equal(Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_'), (string)pkce.code_challenge);
        Assert.Matches("^[A-Za-z0-9_-]{43}$", verifier);

        var kept = CRM.CreateTempFile("tmp", "txt", false);
        // The extension may come with or without its dot and still ends in a single '.txt'.
        // Passing true marks the file for deletion when the client stops, which the last assertion
        // checks against the kept file.
        var removed = CRM.CreateTempFile("tmp", ".txt", true);
        Assert.True(File.Exists(removed) && Path.GetDirectoryName(removed) == Client.TempDir && removed.EndsWith(".txt") && !removed.EndsWith("..txt"));
        Client.Stop();
        Assert.True(File.Exists(kept) && !File.Exists(removed));
    }

    [Fact]
    public async Task J5_HTTP_requests_send_headers_and_body_and_return_the_answer()
    {
        // Binding to port 0 lets the system pick a free port. The listener is then stopped so
        // HttpListener can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // The server answers exactly five requests, echoing the method, path, X-Test header,
        // content type and body. Awaiting it at the end waits until all five have been served.
        var server = Task.Run(() =>
        {
            for (var i = 0; i < 5; i++)
            {
                var context = listener.GetContext();
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var answer = Encoding.UTF8.GetBytes($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {context.Request.Headers["X-Test"]} {context.Request.ContentType} {body}");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        });
        // GET and DELETE send no body, so their content type comes back empty despite the header
        // text, which leaves the doubled and trailing spaces.
        Assert.Equal("GET /kunden eins  |POST /kunden eins application/json {\"a\":1}|PUT /kunden eins application/json put|PATCH /kunden eins application/json patch|DELETE /kunden eins  ",
            Js($@"var u = 'http://127.0.0.1:{port}/kunden', h = 'X-Test: eins\r\nContent-Type: application/json';
                [cRM.HTTPGET(u, h), cRM.HTTPPost(u, h, '{{""a"":1}}'), cRM.HTTPPut(u, h, 'put', 5000), cRM.HTTPPatch(u, h, 'patch'), cRM.HTTPDelete(u, h)].join('|')"));
        await server;
    }
}

/// <summary>The client of version 12.005 refuses the members of 13.0.</summary>
public class OlderClientTests() : ClientTest((12L << 16) | 5)
{
    [Fact]
    public void J2_members_of_a_newer_client_throw_naming_the_member_and_both_versions()
    {
        // The base constructor received the packed 12.005, which is below the 13.0 these members
        // require.
        Assert.Equal("12.005", CRM.InternalVersion!.ToString());
        // Even for a property, the guard message calls the member 'Methode'.
        Assert.Equal("Die Methode 'NonInteractive' wird erst ab Version '13.000' unterstützt. Aktuelle Version '12.005'", Assert.Throws<NotSupportedException>(() => CRM.NonInteractive).Message);
        Assert.Throws<NotSupportedException>(() => CRM.NonInteractive = true);
        Assert.Contains("'ActiveView' wird erst ab Version '13.000' unterstützt. Aktuelle Version '12.005'", Assert.Throws<NotSupportedException>(() => CRM.ActiveView).Message);
        // The overload with the extra argument is guarded, while the two-argument call below
        // works. That call shows a single dialog, and the refused setter leaves NonInteractive
        // false.
        Assert.Contains("'DialogAddressAssistant' wird erst ab Version '13.000'", Assert.Throws<NotSupportedException>(() => CRM.DialogAddressAssistant(1, "x", 0)).Message);
        Client.UserAnswers.Enqueue("Hauptstraße 1, Berlin");
        Assert.Equal("Hauptstraße 1, Berlin", CRM.DialogAddressAssistant(1, "Hauptstr. 1"));
        Assert.False(Client.NonInteractive);
        Assert.Equal(["AddressAssistant|Adress-Assistent|Hauptstr. 1|1"], Client.Shown);
    }
}
