// Base of the tests that run against the client stand-in: each test gets a fresh sample project,
// a started client and the SDK attached to it, as the example host joins them.
using dravoBex.SDK.WindowsClient.v13;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace dravoBex.SDK.WindowsClient.Tests;

public abstract class ClientTest : IDisposable
{
    private readonly string workDir = Path.Combine(Path.GetTempPath(), "crm-test-" + Guid.NewGuid().ToString("N"));

    protected ClientTest(long productVersion = CrmClient.Application.DefaultVersion)
    {
        Host = new ScriptHost.ScriptHost(workDir, Output, productVersion);
    }

    protected ScriptHost.ScriptHost Host { get; }
    protected StringWriter Output { get; } = new();
    protected CrmClient.Application Client => Host.Client;
    protected CRMApplication CRM => Host.CRM;
    protected Project Project => CRM.CurrentProject;
    protected string WorkDir => workDir;

    /// <summary>Runs JavaScript in the host's engine and returns its value.</summary>
    protected object Js(string code) => Host.Run(code);

    public void Dispose()
    {
        Host.Dispose();
        try { Directory.Delete(workDir, true); } catch (IOException) { }
    }
}
