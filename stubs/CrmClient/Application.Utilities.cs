// Part of the CRM client stand-in: the client's utilities (encryption, conversions, temp files, ini files,
// message texts, debug output, performance counters, menus, mail, config files, DB connection, PKCE, HTTP).
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CrmClient;

public partial class Application
{
    #region Encryption
    /// <summary>AES with a key hashed from the given one; the random IV and the cipher text as hex.</summary>
    public string Encrypt(string input, string key)
    {
        using var aes = Cipher(key);
        var data = Encoding.UTF8.GetBytes(input);
        var cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
        return BitConverter.ToString([.. aes.IV, .. cipher]).Replace("-", "");
    }

    public string Decrypt(string input, string key)
    {
        var data = Enumerable.Range(0, input.Length / 2).Select(i => Convert.ToByte(input.Substring(2 * i, 2), 16)).ToArray();
        using var aes = Cipher(key);
        aes.IV = data.Take(16).ToArray();
        return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
    }

    private static Aes Cipher(string key)
    {
        var aes = Aes.Create();
        using var sha = SHA256.Create();
        aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        return aes;
    }

    /// <summary>RFC 7636: a random verifier and its S256 challenge, base64url, as JSON.</summary>
    public string CreatePKCEVerifierAndChallenge()
    {
        var random = new byte[32];
        using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(random);
        var verifier = Base64Url(random);
        using var sha = SHA256.Create();
        var challenge = Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier)));
        return $"{{\"code_verifier\":\"{verifier}\",\"code_challenge\":\"{challenge}\"}}";
    }

    private static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    #endregion

    #region Conversions
    public string CreateGUID() => Guid.NewGuid().ToString("B").ToUpperInvariant();

    public string ConvertHTML2PlainText(string input)
    {
        var text = Regex.Replace(input, @"\s+", " ");
        text = Regex.Replace(text, @"<(script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"<br\s*/?>|</(p|div|li|tr|h\d)\s*>", "\n", RegexOptions.IgnoreCase);
        text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
        return Regex.Replace(text, @" *\n *", "\n").Trim();
    }

    public string ConvertPlainText2HTML(string input) => WebUtility.HtmlEncode(input).Replace("\r\n", "\n").Replace("\n", "<br>");

    /// <summary>Wall-clock times, as a COM date carries them (no kind).</summary>
    public DateTime ConvertLocalToUTCDateTime(DateTime localDateTime)
        => DateTime.SpecifyKind(DateTime.SpecifyKind(localDateTime, DateTimeKind.Local).ToUniversalTime(), DateTimeKind.Unspecified);

    public DateTime ConvertUTCToLocalDateTime(DateTime utcDateTime)
        => DateTime.SpecifyKind(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc).ToLocalTime(), DateTimeKind.Unspecified);
    #endregion

    #region Files
    private readonly List<string> autoRemoveFiles = [];

    /// <summary>A new empty file in TempDir; autoRemove deletes it when the client stops.</summary>
    public string CreateTempFile(string prefix, string fileExtension, bool autoRemove)
    {
        var extension = fileExtension.TrimStart('.');
        var path = Path.Combine(TempDir, prefix + Guid.NewGuid().ToString("N") + (extension.Length > 0 ? "." + extension : ""));
        File.Create(path).Dispose();
        if (autoRemove) autoRemoveFiles.Add(path);
        return path;
    }

    private void RemoveTempFiles()
    {
        autoRemoveFiles.ForEach(File.Delete);
        autoRemoveFiles.Clear();
    }

    /// <summary>The value of a "key=value" line when the key matches, else null.</summary>
    internal static string? KeyValue(string line, string key)
    {
        var eq = line.IndexOf('=');
        return eq > 0 && line.Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase) ? line.Substring(eq + 1).Trim() : null;
    }

    /// <summary>Ini files; a relative path is taken from AppDir.</summary>
    public string GetIniProfileString(string section, string property, string defaultValue, string iniFile)
    {
        var (lines, key, _) = FindIni(iniFile, section, property);
        return key < 0 ? defaultValue : KeyValue(lines[key], property)!;
    }

    public void SetIniProfileString(string section, string property, string value, string iniFile)
    {
        var (lines, key, end) = FindIni(iniFile, section, property);
        if (key >= 0) lines[key] = $"{property}={value}";
        else if (end >= 0) lines.Insert(end, $"{property}={value}");
        else lines.AddRange([$"[{section}]", $"{property}={value}"]);
        File.WriteAllLines(Path.Combine(AppDir, iniFile), lines);
    }

    /// <summary>The file's lines, the line of the key (-1: none) and the end of the section (-1: no section).</summary>
    private (List<string> lines, int key, int end) FindIni(string iniFile, string section, string property)
    {
        var path = Path.Combine(AppDir, iniFile);
        var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : [];
        var start = lines.FindIndex(l => l.Trim().Equals($"[{section}]", StringComparison.OrdinalIgnoreCase));
        if (start < 0) return (lines, -1, -1);
        var end = lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
        if (end < 0) end = lines.Count;
        return (lines, lines.FindIndex(start + 1, end - start - 1, l => KeyValue(l, property) != null), end);
    }

    /// <summary>
    /// A message text from the resource files ("id=text" lines, %1…%5 for the parameters) in dir and its
    /// subfolders; an empty file name searches all of them. Empty when the id is not found.
    /// </summary>
    internal static string MessageText(string dir, string resourceFileName, string id, params string[] args)
    {
        if (!Directory.Exists(dir)) return "";
        foreach (var file in Directory.GetFiles(dir, resourceFileName.Length == 0 ? "*" : resourceFileName, SearchOption.AllDirectories))
            foreach (var line in File.ReadLines(file))
                if (KeyValue(line, id) is { } text)
                    return Regex.Replace(text, "%([1-5])", m => args[m.Groups[1].Value[0] - '1'] ?? "");
        return "";
    }

    public string GetMessageText(string resourceFileName, string id, string param1 = "", string param2 = "", string param3 = "", string param4 = "", string param5 = "")
        => MessageText(Path.Combine(AppDir, "Resources"), resourceFileName, id, param1, param2, param3, param4, param5);

    /// <summary>Copies a file; false when the source is missing or a name is empty.</summary>
    internal static bool CopyFile(string source, string destination)
    {
        if (Path.GetFileName(destination).Length == 0 || !File.Exists(source)) return false;
        Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
        File.Copy(source, destination, true);
        return true;
    }

    /// <summary>The global configuration files live in the Config folder of the (server) program directory.</summary>
    public bool FetchGlobalConfigFile(string srcFilePath, string dstFilePath) => CopyFile(Path.Combine(ServerAppDir, "Config", srcFilePath), dstFilePath);

    public bool StoreGlobalConfigFile(string srcFilePath, string dstFilePath)
        => Path.GetFileName(dstFilePath) is { Length: > 0 } name && CopyFile(srcFilePath, Path.Combine(ServerAppDir, "Config", name));

    /// <summary>Debug output goes to DebugOutput.log in the program directory.</summary>
    public void DebugOutput(string output) => File.AppendAllText(Path.Combine(AppDir, "DebugOutput.log"), output + Environment.NewLine);
    #endregion

    #region Counters, menus, mail, connection
    /// <summary>The performance counters: for each, the additional info of every hit.</summary>
    public Dictionary<string, List<string>> PerformanceCounters { get; } = [];

    public void PerformanceCounterCreate(string counterName) => PerformanceCounters[counterName] = [];

    public void PerformanceCounterHit(string counterName, string additionalInfo = "")
    {
        if (!PerformanceCounters.TryGetValue(counterName, out var hits))
            throw new System.Runtime.InteropServices.COMException($"Der Leistungszähler '{counterName}' wurde nicht angelegt.");
        hits.Add(additionalInfo);
    }

    /// <summary>The menu commands run, in order.</summary>
    public List<long> InvokedMenus { get; } = [];

    public bool InvokeMenu(long menuId, bool synchron)
    {
        if (menuId <= 0) return false;
        InvokedMenus.Add(menuId);
        return true;
    }

    /// <summary>
    /// Writes the mail (addresses and files separated by ';') as an .eml file into the Mail folder of the
    /// program directory; with showDialog the user confirms it first. False when the address is empty or malformed, a file is missing or not sent.
    /// </summary>
    public bool SendMail(string address, string subject, string content, string files, long showDialog)
    {
        var attachments = files.Split([';'], StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToList();
        if (address.Trim().Length == 0 || attachments.Any(f => !File.Exists(f))) return false;
        try { new MailAddressCollection().Add(address.Replace(';', ',')); }
        catch (FormatException) { return false; }
        if (showDialog != 0 && AskUser<int>("SendMail", subject, content, address, IntPtr.Zero,
                MessageWindow(content, subject, (uint)System.Windows.Forms.MessageBoxButtons.OKCancel)) != 1)
            return false;
        using var mail = new MailMessage("crm@localhost", address.Replace(';', ','), subject, content);
        attachments.ForEach(f => mail.Attachments.Add(new Attachment(f)));
        var folder = Path.Combine(AppDir, "Mail");
        Directory.CreateDirectory(folder);
        new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder }.Send(mail);
        return true;
    }

    public string DBUserName { get; private set; } = "";
    internal string DBPassword { get; private set; } = "";
    public bool DBWindowsAuth { get; private set; } = true;
    public string DBConnectOptions { get; private set; } = "";

    public void SetDBConnectInfo(string dbServer, string dbUser, string dbPwd, bool windowsAuth, int dbSystem, string customConnectOptions = "")
    {
        (DBServerName, DBUserName, DBPassword, DBWindowsAuth, DBSystemType, DBConnectOptions) = (dbServer, dbUser, dbPwd, windowsAuth, dbSystem, customConnectOptions);
    }
    #endregion

    #region HTTP
    public string HTTPGET(string url, string headerData, long sendReceiveTimeout = 0) => Http(HttpMethod.Get, url, headerData, null, sendReceiveTimeout);

    public string HTTPDelete(string url, string headerData, long sendReceiveTimeout = 0) => Http(HttpMethod.Delete, url, headerData, null, sendReceiveTimeout);

    public string HTTPPost(string url, string headerData, string bodyData, long sendReceiveTimeout = 0) => Http(HttpMethod.Post, url, headerData, bodyData, sendReceiveTimeout);

    public string HTTPPut(string url, string headerData, string bodyData, long sendReceiveTimeout = 0) => Http(HttpMethod.Put, url, headerData, bodyData, sendReceiveTimeout);

    public string HTTPPatch(string url, string headerData, string bodyData, long sendReceiveTimeout = 0) => Http(new HttpMethod("PATCH"), url, headerData, bodyData, sendReceiveTimeout);

    /// <summary>Sends the request (headers as "Name: value" lines, timeout in ms) and returns the body answered.</summary>
    private static string Http(HttpMethod method, string url, string headerData, string? body, long timeout)
    {
        using var client = new HttpClient();
        if (timeout > 0) client.Timeout = TimeSpan.FromMilliseconds(timeout);
        using var request = new HttpRequestMessage(method, url);
        if (body != null) request.Content = new StringContent(body);
        foreach (var line in headerData.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            var colon = line.IndexOf(':');
            if (colon <= 0) continue;
            var (name, value) = (line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
            if (request.Headers.TryAddWithoutValidation(name, value) || request.Content == null) continue;
            request.Content.Headers.Remove(name);
            request.Content.Headers.TryAddWithoutValidation(name, value);
        }
        using var response = Task.Run(() => client.SendAsync(request)).GetAwaiter().GetResult();
        return Task.Run(() => response.Content.ReadAsStringAsync()).GetAwaiter().GetResult();
    }
    #endregion
}
