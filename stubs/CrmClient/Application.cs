// Stand-in for the CRM Windows client (not to be had): the application object that the client
// registers under "cRM.Application". Its public members carry the client's COM member names, so the
// SDK's wrappers reach it through late binding. It runs in the script host's own process.
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CrmClient;

public partial class Application
{
    public const string ProgID = "cRM.Application";

    /// <summary>13.005: major version in the high word, service pack in the low word.</summary>
    public const long DefaultVersion = (13L << 16) | 5;

    /// <summary>COM's "operation unavailable".</summary>
    internal const int OperationUnavailable = unchecked((int)0x800401E3);

    private Application(string appDir, long productVersion)
    {
        AppDir = appDir;
        ProductVersion = productVersion;
        Directory.CreateDirectory(AppDir);
        Directory.CreateDirectory(TempDir);
    }

    /// <summary>Starts the client in this process and registers it under its ProgID.</summary>
    public static Application Start(string appDir, long productVersion = DefaultVersion)
    {
        var app = new Application(appDir, productVersion);
        AppDomain.CurrentDomain.SetData(ProgID, app);
        app.OnStart();
        return app;
    }

    /// <summary>Closes the project and takes the client out of the registration.</summary>
    public void Stop()
    {
        CurrentProject?.Dispose();
        RemoveTempFiles();
        if (AppDomain.CurrentDomain.GetData(ProgID) == this) AppDomain.CurrentDomain.SetData(ProgID, null);
    }

    /// <summary>Work that other parts of the client do when it starts.</summary>
    partial void OnStart();

    /// <summary>Answers a dialog would wait for, taken in order; without one a window is shown.</summary>
    public Queue<object> UserAnswers { get; } = new();

    /// <summary>What the client showed the user, one line a dialog.</summary>
    public List<string> Shown { get; } = [];

    #region Facts
    public string AppDir { get; }
    public string AppTitle => "CRM-Client (Stand-in)";
    public long ProductVersion { get; }
    public long Version => ProductVersion;
    public long FileVersion => ProductVersion;
    public uint ProcessID { get; } = (uint)Process.GetCurrentProcess().Id;
    public string TempDir => Path.Combine(AppDir, "Temp");
    public string ServerAppDir => AppDir;
    public long Edition => 2;
    public bool TrialVersion => false;
    public string SerialNumber => "STANDIN-0000";
    public int UILanguageID => 1031;
    public bool Visible { get; set; } = true;
    public bool NonInteractive { get; set; }
    public long MainWindowHandle => 0;
    public long TimeManagerType => 1;
    public string DBServerName { get; private set; } = "localhost";
    public long DBSystemType { get; private set; } = 4;
    public long DBSystemVersion => 3;
    #endregion

    public Project? CurrentProject { get; internal set; }

    /// <summary>The client running in the process of that id.</summary>
    public Application GetcRMByProcessID(uint processId) => processId == ProcessID
        ? this
        : throw new COMException($"Kein CRM-Client mit der Prozess-ID {processId}.", OperationUnavailable);

    /// <summary>Opens the project database and logs the user in.</summary>
    public Project Login(string projectPath, string userName, string userPW)
    {
        CurrentProject?.Dispose();
        return CurrentProject = Project.Open(this, projectPath, userName, userPW);
    }
}
