/*
 * Drives dialog forms defined from JavaScript and from C#, presses their buttons through the
 * client's dialog object and checks handlers, timers and the values that come back. Dialogs run
 * apart from the test thread, so later effects are awaited with WaitFor. Further tests cover focus
 * moving between two modeless dialogs, handlers that throw, clicks after disposal and a broken
 * registration of the dialog library.
 */
using System.Diagnostics;
using dravoBex.SDK.WindowsClient.Shared.Exceptions;
using dravoBex.SDK.WindowsClient.v12;
using dravoBex.SDK.WindowsClient.v12.Dialog;
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;
using Microsoft.Win32;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class DialogFormTests : ClientTest
{
    /// <summary>Waits (bounded) until the condition holds.</summary>
    private static void WaitFor(Func<bool> condition)
    {
        // Polls every 20 ms and fails the test once 10 seconds pass without the condition holding.
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "Die Bedingung trat nicht ein.");
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// The JavaScript array log, joined with '|'.
    /// </summary>
    private string Log => (string)Js("log.join('|')");

    [Fact]
    public async Task Handlers_run_on_click_right_click_and_timer_and_entered_values_come_back()
    {
        var form = (DialogForm)Js("""
            var log = [];
            var df = cRM.DialogForm;
            df.DialogTitle = "Adresse";
            df.DefineVariable("Firma", 1, "STRING", 40, 0, "Müller GmbH");
            df.DefineVariable("Land", 2, "STRING", 2, 0, "DE");
            df.DefineVariable("Seit", 3, "DATE", 10, 0, "15.03.1970");
            df.DefineComboboxItems("Land", "DE AT CH");
            df.DefineFct("Prüfen", "Prüft", false, function (d, e) { log.push("Prüfen " + e.IsRightClicked); }, 0);
            df.DefineFct("OK", "Übernimmt", true, async function (d, e) { await df.Delay(10); log.push("OK " + df.GetVariableContents("Firma")); }, 1);
            df.AddTimer("Uhr", 1, function () { if (log.indexOf("Uhr") < 0) log.push("Uhr"); });
            df
            """);
        var ran = new List<string>();
        // The lock guards ran, which both the handlers and the test thread touch; C# prints the
        // bool as True, so this entry reads 'Hilfe True'.
        form.DefineFct("Hilfe", "", false, (Action<IScriptObject, DialogEventArgs>)((_, e) => { lock (ran) ran.Add("Hilfe " + e.IsRightClicked); }), 0);
        form.DefineFct("Laden", "", false, async (IScriptObject _, DialogEventArgs _) => { await Task.Delay(10); lock (ran) ran.Add("Laden"); }, 0);
        // The client's dialog object, whose Click presses a button, optionally as a right click.
        var client = (CrmClient.DialogForm)form.COMInstance;

        // Show returns a task that completes once the dialog has closed.
        var shown = form.Show();
        WaitFor(() => form.IsShowing);
        // Each Shown entry lists the kind, the title, the variables and the functions in the order
        // they were defined.
        Assert.Contains("DialogForm|Adresse|Firma,Land,Seit|Prüfen,OK,Hilfe,Laden", Client.Shown);
        Assert.Equal(0, form.SetVariableContents("Firma", "Huber KG"));
        form.Layout(); form.SetForeground(); form.Update();
        Assert.Equal((0L, 1L), (form.SetFocusToField("Firma", true), form.SetFocusToField("Fehlt", false)));
        client.Click("Prüfen");
        client.Click("Prüfen", true);
        client.Click("Hilfe", true);
        client.Click("Laden");
        // Waiting for the single 'Uhr' entry before clicking OK fixes its place in the expected
        // log.
        WaitFor(() => Log.Contains("Uhr") && ran.Contains("Laden"));
        client.Click("OK");
        // The 10 second delay bounds the wait for the dialog to close.
        Assert.Same(shown, await Task.WhenAny(shown, Task.Delay(10000)));
        // The OK handler awaits Delay before logging, so its entry can arrive after the close.
        WaitFor(() => Log.Contains("OK"));

        Assert.False(form.IsShowing);
        // OK was defined to close the dialog with result 1.
        Assert.Equal(1, form.ShowResult);
        Assert.Equal("Prüfen false|Prüfen true|Uhr|OK Huber KG", Log);
        Assert.Equal(new[] { "Hilfe True", "Laden" }, ran);
        Assert.Equal("Huber KG", form.GetVariableContents("Firma"));
        Assert.Equal(new DateTime(1970, 3, 15), form.GetVariableContentsVariant("Seit"));
        Assert.Null(form.GetVariableContents("Gibtsnicht"));
    }

    [Fact]
    public void SetForeground_from_another_dialogs_handler_gives_the_dialog_the_keyboard()
    {
        var second = (DialogForm)Js("""
            var first = cRM.DialogForm, second = cRM.DialogForm;
            first.DialogTitle = "Erster"; first.DefineVariable("Name", 1, "STRING", 40, 0, "");
            second.DialogTitle = "Zweiter"; second.DefineVariable("Notiz", 1, "STRING", 40, 0, "");
            second.DefineFct("Zurück", "", false, function () { first.SetForeground(); }, 0);
            first.ShowModeless(); second.ShowModeless();
            second
            """);
        // Single fails unless exactly one open window has the title Erster.
        var window = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Text == "Erster");
        // ContainsFocus is read on the window's own thread through Invoke.
        bool HasKeyboard() => (bool)window.Invoke(new Func<bool>(() => window.ContainsFocus));
        // The first window starts without the keyboard, so gaining it below comes from the Zurück
        // handler.
        Assert.False(HasKeyboard());
        ((CrmClient.DialogForm)second.COMInstance).Click("Zurück");
        WaitFor(HasKeyboard);
        Js("first.Close(); second.Close();");
    }

    [Fact]
    public void A_throwing_timer_or_click_handler_leaves_the_dialog_and_later_handlers_running()
    {
        var form = (DialogForm)Js("""
            var ticks = 0, df = cRM.DialogForm;
            df.AddTimer("Uhr", 1, function () { ticks++; throw new Error("kaputt"); });
            df
            """);
        var runs = 0;
        form.DefineFct("Werfen", "", false, (Action<IScriptObject, DialogEventArgs>)((_, _) => throw new InvalidOperationException("kaputt")), 0);
        form.DefineFct("Zählen", "", false, (Action<IScriptObject, DialogEventArgs>)((_, _) => runs++), 0);
        var client = (CrmClient.DialogForm)form.COMInstance;
        form.ShowModeless();
        client.Click("Werfen");
        client.Click("Zählen");
        // runs == 1 shows that the click after a throwing handler still ran, and ticks >= 2 shows
        // that the timer fired again after throwing.
        WaitFor(() => runs == 1 && (int)Js("ticks") >= 2);
        form.Close();
    }

    [Fact]
    public void Click_without_handler_disposed_form_and_missing_or_stale_registration()
    {
        var form = CRM.DialogForm;
        var runs = 0;
        form.DefineFct("Zählen", "", false, (Action<IScriptObject, DialogEventArgs>)((_, _) => runs++), 0);
        // With a null handler, clicking Abbrechen only closes the dialog with result 2.
        form.DefineFct("Abbrechen", "", true, (IJavaScriptObject)null!, 2);
        var client = (CrmClient.DialogForm)form.COMInstance;
        form.ShowModeless();
        client.Click("Abbrechen");
        Assert.Equal((0, 2L, false), (runs, form.ShowResult, form.IsShowing));
        client.Click("Zählen");
        form.Dispose();
        // A click after Dispose runs no handler, so runs stays 1.
        client.Click("Zählen");
        Assert.Equal(1, runs);

        var newer = Path.Combine(Client.AppDir, "cmdi14.dll");
        // An empty cmdi14.dll in the client's directory makes DialogForm fail with a message
        // naming cmdi13.dll.
        File.WriteAllText(newer, "");
        Assert.Contains("cmdi13.dll", Assert.Throws<DialogFormInvalidRegistrationException>(() => CRM.DialogForm).Message);
        // Deleting the newer file first makes the next failure come from the removed type library
        // key in the 32-bit registry view.
        File.Delete(newer);
        using (var root = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32))
            root.DeleteSubKey(CrmClient.Application.DialogTypeLibKey);
        Assert.Contains("fehlende Registrierung", Assert.Throws<DialogFormInvalidRegistrationException>(() => CRM.DialogForm).Message);
    }
}
