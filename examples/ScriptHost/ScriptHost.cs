// The script runtime's part, as the runtime that loads the SDK does it: it attaches to the client
// running in this process and runs JavaScript with the client as `cRM`.
using System.Diagnostics;
using Cosmolink.Scripting.SDKCore.COM;
using dravoBex.SDK.WindowsClient.v13;
using Microsoft.ClearScript.V8;

namespace ScriptHost;

public class ScriptHost : IDisposable
{
    public const string SampleUser = "admin";
    public const string SamplePassword = "geheim";

    /// <summary>The client stand-in this host started.</summary>
    public CrmClient.Application Client { get; }

    /// <summary>The SDK's application object, attached by process id.</summary>
    public CRMApplication CRM { get; }

    public V8ScriptEngine Engine { get; } = new(V8ScriptEngineFlags.EnableTaskPromiseConversion);

    /// <summary>What the scripts wrote with console.log.</summary>
    public TextWriter Output { get; }

    /// <summary>
    /// Starts the client with a new copy of the sample project in the given folder, logged in as the
    /// sample user, and attaches the SDK to it.
    /// </summary>
    public ScriptHost(string workDir, TextWriter output, long productVersion = CrmClient.Application.DefaultVersion)
    {
        Output = output;
        var sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
        var projectFile = Path.Combine(workDir, "Beispiel.db");
        Directory.CreateDirectory(workDir);
        CrmClient.Project.Create(projectFile, Directory.GetFiles(Path.Combine(sample, "project"), "*.sql").OrderBy(f => f).ToArray());
        Client = CrmClient.Application.Start(Path.Combine(workDir, "Client"), productVersion);
        Client.Login(projectFile, SampleUser, SamplePassword);
        CRM = CRMApplication.GetInstanceByProcessId(Process.GetCurrentProcess().Id);
        Engine.AddHostObject("cRM", CRM);
        Engine.AddHostObject("console", new ScriptConsole(output));
        // What the runtime hands the scripts besides cRM: the v11/v12 wrappers of the client's objects.
        var project = Client.CurrentProject!;
        AddSdkObject("sqlShell", new dravoBex.SDK.WindowsClient.v12.SqlShell.SqlShell(project.SqlShell, new COMInstanceStore()));
        AddSdkObject("timeManager", new dravoBex.SDK.WindowsClient.v11.TimeManager(project.TimeManager));
        AddSdkObject("docMngr", new dravoBex.SDK.WindowsClient.v12.DocMngr(project.DocMngr));
        AddSdkObject("emailTool", new dravoBex.SDK.WindowsClient.v12.EmailTool(project.EmailTool));
    }

    /// <summary>Exposes an SDK object to the scripts, knowing the client's version as cRM does.</summary>
    private void AddSdkObject(string name, dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject sdkObject)
    {
        sdkObject.SetInternalVersion(CRM.InternalVersion!);
        Engine.AddHostObject(name, sdkObject);
    }

    /// <summary>Runs a script and returns its last value.</summary>
    public object Run(string code) => Engine.Evaluate(code);

    /// <summary>Registers at the client an event script, run on each client event with the event as `cRMEvent`, in a
    /// function scope of its own: only what it assigns undeclared reaches the globals.</summary>
    public void RegisterEventScript(string code) => Client.ScriptEvent += clientEvent =>
    {
        var crmEvent = new CRMEvent(clientEvent, new COMInstanceStore());
        crmEvent.SetInternalVersion(CRM.InternalVersion!);
        Engine.AddHostObject("cRMEvent", crmEvent);
        Engine.Execute("(function () {\n" + code + "\n})();");
    };

    public void Dispose()
    {
        Engine.Dispose();
        Client.Stop();
    }

    public static int Main(string[] args)
    {
        var eventScript = args.Length == 3 && args[0] == "--event" ? args[1] : null;
        if (args.Length != (eventScript == null ? 1 : 3))
        {
            Console.Error.WriteLine("Aufruf: ScriptHost.exe [--event <ereignis.js>] <skript.js>");
            return 2;
        }
        var workDir = Path.Combine(Path.GetTempPath(), "crm-scripthost-" + Guid.NewGuid().ToString("N"));
        try
        {
            using var host = new ScriptHost(workDir, Console.Out);
            if (eventScript != null) host.RegisterEventScript(File.ReadAllText(eventScript));
            var result = host.Run(File.ReadAllText(args[args.Length - 1]));
            if (result is Task task) task.GetAwaiter().GetResult();
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e is Microsoft.ClearScript.ScriptEngineException s ? s.ErrorDetails : e.ToString());
            return 1;
        }
        finally
        {
            try { Directory.Delete(workDir, true); } catch (IOException) { }
        }
    }
}

/// <summary>console.log for the scripts.</summary>
public class ScriptConsole(TextWriter output)
{
    public void log(params object[] values) => output.WriteLine(string.Join(" ", values.Select(v => v?.ToString())));
}
