// Part of the CRM client stand-in: a project's properties (global and per user in sys_properties, per
// session in memory), its blacklist, message texts, config files and database authentication info.
namespace CrmClient;

public partial class Project
{
    private readonly Dictionary<string, string> sessionProperties = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>A stored property; global ones are stored for the user "".</summary>
    private string? StoredProperty(string user, string name)
        => Scalar("SELECT value FROM sys_properties WHERE user = @p0 AND name = @p1", user, name) as string;

    private void StoreProperty(string user, string name, string value)
        => Execute("INSERT OR REPLACE INTO sys_properties (user, name, value) VALUES (@p0, @p1, @p2)", user, name, value);

    public string GetGlobalProperty(string name, string defaultValue) => StoredProperty("", name) ?? defaultValue;

    public void SetGlobalProperty(string name, string value) => StoreProperty("", name, value);

    public string GetUserProperty(string name, string defaultValue) => StoredProperty(CurrentUser, name) ?? defaultValue;

    public void SetUserProperty(string name, string value) => StoreProperty(CurrentUser, name, value);

    public string GetSessionProperty(string name, string defaultValue) => sessionProperties.TryGetValue(name, out var value) ? value : defaultValue;

    public void SetSessionProperty(string property, string value) => sessionProperties[property] = value;

    public void RemoveSessionProperty(string property) => sessionProperties.Remove(property);

    /// <summary>Whether the value matches an entry of the blacklist (case-insensitive, * and ? as wildcards).</summary>
    public bool IsValueBlacklisted(string value)
        => Convert.ToInt64(Scalar("SELECT COUNT(*) FROM sys_blacklist WHERE lower(@p0) GLOB lower(pattern)", value.Trim())) > 0;

    /// <summary>Message texts from the resource files in the project's Resources folder.</summary>
    public string GetMessageText(string resourceFileName, string id, string param1 = "", string param2 = "", string param3 = "", string param4 = "", string param5 = "")
        => Application.MessageText(Path.Combine(ProjectDir, "Resources"), resourceFileName, id, param1, param2, param3, param4, param5);

    /// <summary>Copies a file from the project's Config folder.</summary>
    public bool FetchConfigFile(string srcFilePath, string destFilePath) => Application.CopyFile(Path.Combine(ProjectDir, "Config", srcFilePath), destFilePath);

    /// <summary>Copies a file into the project's Config folder under the given file name.</summary>
    public bool StoreConfigFile(string filePath, string localFilePath)
        => Path.GetFileName(localFilePath) is { Length: > 0 } name && Application.CopyFile(filePath, Path.Combine(ProjectDir, "Config", name));

    /// <summary>The connection's login, encrypted with the given key (as Encrypt does), after "DBAuthenticationInfo=".</summary>
    public string DBAuthenticationInfo(string lzKey)
        => "DBAuthenticationInfo=" + App.Encrypt($"Server={App.DBServerName};Database={DatabaseName};User={App.DBUserName};Password={App.DBPassword};WindowsAuth={App.DBWindowsAuth}", lzKey);
}
