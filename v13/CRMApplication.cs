/*
 * Wraps a running application's COM automation object so scripts can call it, with nearly every
 * property and method forwarding to the COM object through the inherited Invoke helpers. Some
 * members reshape their arguments before the call: they join lists, prepend a subject line, widen
 * window handles to nint, or convert JavaScript dates. Child objects such as Project, View,
 * PhoneManager and DialogForm come back as wrapped instances rather than raw COM objects. Both
 * ways of getting an instance, the constructor and GetInstanceByProcessId, set the internal
 * version from ProductVersion, and the version-guarded members depend on that value. The
 * DialogForm getter also checks the dialog component's registration on disk and in the registry
 * before asking COM.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;
using Cosmolink.Scripting.SDKCore.COM;
using Cosmolink.Scripting.SDKCore.Interfaces;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Microsoft.ClearScript.JavaScript;
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces;
using IProject = dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces.IProject;
using dravoBex.SDK.WindowsClient.Shared.Exceptions;
using dravoBex.SDK.WindowsClient.Shared.Internal;
using dravoBex.SDK.WindowsClient.v12;
using Microsoft.Win32;

namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(name: "CRMApplication", shortcut: "cRM", initializationType: SDKInitializationType.NoShortcuts, sdkAvailability: SDKAvailability.RequiresRuntimeAccess)]
public class CRMApplication : COMInstanceObject, ICRMApplication
{
    /// <summary>
    /// Serilog logger tagged with this class; only the DialogForm registration check writes to it.
    /// </summary>
    private static readonly Serilog.ILogger log = Serilog.Log.ForContext<CRMApplication>();

    public const string SDKObjectIdentifier = "calvalor.dravoBex.SDK.WindowsClient.cRM";

    /// <summary>
    /// COM ProgID that GetInstanceByProcessId uses to attach to an already running instance.
    /// </summary>
    private const string progID = "cRM.Application";

    #region Attributes
    #region Getter/Setter
    /// <summary>
    /// Each read is a separate COM call; DialogForm reads this property twice.
    /// </summary>
    public string AppDir { get => InvokePropertyGet<string>(); }

    public string AppTitle { get => InvokePropertyGet<string>(); }

    public string DBServerName { get => InvokePropertyGet<string>(); }

    public long DBSystemType { get => InvokePropertyGet<long>(); }

    public long DBSystemVersion { get => InvokePropertyGet<long>(); }

    /// <summary>
    /// Checks that the newest cmdi*.dll in AppDir is the one registered for the component's type
    /// library, then returns the COM DialogForm. Registration problems throw
    /// DialogFormInvalidRegistrationException. Any other failure of the check is only logged, and
    /// the form is still requested.
    /// </summary>
    public DialogForm DialogForm
    {
        get
        {
            try
            {
                // GetFiles returns full paths, so the registry value is compared as a full path. A
                // missing or unreadable AppDir throws here and ends up in the general catch below.
                var cmdiFiles = System.IO.Directory.GetFiles(AppDir, "cmdi*.dll");
                log.Debug("Das CRM Verzeichnis '{Appdir}' wurde nach cmdi*.dll untersucht. {FileCount} Dateien gefunden",
                    AppDir, cmdiFiles.Length);

                // Lowercases the paths, sorts them descending as strings and takes the first. For
                // example, ...\cmdi12.dll and ...\cmdi13.dll give ...\cmdi13.dll. If no file
                // matches, the result is null.
                var latestCmdiFile = cmdiFiles.Select(x => x.ToLower()).OrderByDescending(x => x).FirstOrDefault();
                log.Debug("Folgende CMDI.dll wurde ermittelt '{CmdiFile}'", latestCmdiFile);

#pragma warning disable CA1416
                using RegistryKey classesRootKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);

                using RegistryKey? cmdiRegistryKey = classesRootKey.OpenSubKey(@"TypeLib\{B6ACED0F-DF16-4C72-9C78-C3CFC3C9AD83}\1.0\0\win32", false);
                // The 32-bit view of HKEY_CLASSES_ROOT is opened read-only. If the type library's
                // win32 key is absent, the component counts as not registered.
                if (cmdiRegistryKey == null)
                {
                    log.Debug("Es wurde keine CMDI Registrierung gefunden");
                    throw new DialogFormInvalidRegistrationException("Es konnte keine DialogForm erzeugt werden, der Grund hierfür ist vermutlich eine fehlende Registrierung der evrilix Dialog Komponente.");
                }

                // The key's default value holds the registered DLL path. A missing value gives
                // null.
                var registeredCmdiDLLPath = cmdiRegistryKey.GetValue("")?.ToString();
                log.Debug("Folgende cmdi.dll ist registriert '{CmdiFile}'", registeredCmdiDLLPath);

                // Compares the two paths case-insensitively. With no cmdi file on disk, null
                // equals only a null registry value, so a registered path with no matching file
                // also throws.
                if (!string.Equals(latestCmdiFile, registeredCmdiDLLPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    log.Warning("Die CMDI Registrierung verweist nicht auf die aktuellste DLL");
                    throw new DialogFormInvalidRegistrationException($"Es konnte keine DialogForm erzeugt werden, der Grund hierfür ist vermutlich eine fehlerhafte Registrierung der evrilix Dialog Komponente.\nDLL-Pfad: {latestCmdiFile}\nRegistrierung: {registeredCmdiDLLPath}");
                }
            }
            catch (DialogFormInvalidRegistrationException)
            {
                // Rethrown unchanged so callers see registration errors, which the general catch
                // below would otherwise swallow.
                throw;
            }
            catch (Exception ex)
            {
                // IO or registry access errors during the check are logged and ignored, so the
                // property still falls through to the COM call.
                log.Error(ex, "Die CMDI Registrierungsprüfung konnte nicht vollständig ausgeführt werden");
            }

            // Reached when the check passed or failed for an unrelated reason; wraps the COM
            // property as a DialogForm.
            return InvokePropertyGetInstance<DialogForm>();
        }
    }

    public long Edition { get => InvokePropertyGet<long>(); }

    public long FileVersion { get => InvokePropertyGet<long>(); }

    public long MainWindowHandle { get => InvokePropertyGet<long>(); }

    public PhoneManager PhoneManager { get => InvokePropertyGetInstance<PhoneManager>(); }

    public UInt32 ProcessID { get => InvokePropertyGet<UInt32>(); }

    public long ProductVersion { get => InvokePropertyGet<long>(); }

    public string SerialNumber { get => InvokePropertyGet<string>(); }

    public string ServerAppDir { get => InvokePropertyGet<string>(); }

    public string TempDir { get => InvokePropertyGet<string>(); }

    public long TimeManagerType { get => InvokePropertyGet<long>(); }

    public bool TrialVersion { get => InvokePropertyGet<bool>(); }
    #endregion

    #region Attributes with InternalVersionGuard
    /// <summary>
    /// Both accessors call the version guard with 13, 0 before touching COM. They rely on the
    /// version set in the constructor or by GetInstanceByProcessId.
    /// </summary>
    public bool NonInteractive
    {
        get
        {
            InternalVersion.GuardMethod(13, 0, "NonInteractive");
            return InvokePropertyGet<bool>();
        }
        set
        {
            InternalVersion.GuardMethod(13, 0, "NonInteractive");
            InvokePropertySet(value);
        }
    }

    public int UILanguageID { get => InvokePropertyGet<int>(); }

    public long Version { get => InvokePropertyGet<long>(); }

    public bool Visible { get => InvokePropertyGet<bool>(); set => InvokePropertySet(value); }

    /// <summary>
    /// Same 13, 0 guard as NonInteractive, run before the view instance is fetched from COM.
    /// </summary>
    public View ActiveView
    {
        get
        {
            InternalVersion.GuardMethod(13, 0, "ActiveView");
            return InvokePropertyGetInstance<View>();
        }
    }
    #endregion
    #endregion

    #region Methods
    public bool CheckAbortedWaitDlg() => InvokeFunctionNoParam<bool>();

    public string ConvertHTML2PlainText(string input) => InvokeFunction<string>(input);

    /// <summary>
    /// Converts the script's Date to a DateTime, lets COM convert it, and turns the result back
    /// into a JavaScript Date. The SDK attributes declare DateTime as the script-facing type for
    /// both the parameter and the return value.
    /// </summary>
    [SDKReturnType(typeof(DateTime))]
    public object ConvertLocalToUTCDateTime([SDKParam(typeof(DateTime))] IJavaScriptObject localDateTime)
    {
        return DateTimeHelper.ToJsDate(InvokeFunction<DateTime>(DateTimeHelper.FromJsDate(localDateTime)));
    }

    public string ConvertPlainText2HTML(string input) => InvokeFunction<string>(input);

    /// <summary>
    /// Same round trip as ConvertLocalToUTCDateTime, with the conversion on the COM side going the
    /// other way.
    /// </summary>
    [SDKReturnType(typeof(DateTime))]
    public object ConvertUTCToLocalDateTime([SDKParam(typeof(DateTime))] IJavaScriptObject utcDate)
    {
        return DateTimeHelper.ToJsDate(InvokeFunction<DateTime>(DateTimeHelper.FromJsDate(utcDate)));
    }

    public string CreateGUID() => InvokeFunctionNoParam<string>();

    public string CreatePKCEVerifierAndChallenge() => InvokeFunctionNoParam<string>();

    public string CreateTempFile(string prefix, string fileExtension, bool autoRemove) => InvokeFunction<string>(new object[] { prefix, fileExtension, autoRemove });

    public Project CurrentProject { get => InvokePropertyGetInstance<Project>(); }

    public void DebugOutput(string output) => InvokeAction(output);

    /// <summary>
    /// The two-argument form is guarded at 12, 0. The overload with a parent window handle is
    /// guarded at 13, 0.
    /// </summary>
    public string DialogAddressAssistant(int mode, string inputAddress)
    {
        InternalVersion.GuardMethod(12, 0, "DialogAddressAssistant");
        return InvokeFunction<string>(new object[] { mode, inputAddress });
    }

    public string DialogAddressAssistant(int mode, string inputAddress, int parentHandle)
    {
        InternalVersion.GuardMethod(13, 0, "DialogAddressAssistant");
        return InvokeFunction<string>(new object[] { mode, inputAddress, parentHandle });
    }

    public int DialogChoiceMessageBox(string message, string title, string choices, uint icon, bool enableCancel)
    {
        return InvokeFunction<int>(new object[] { message, title, choices, icon, enableCancel });
    }

    /// <summary>
    /// Scripts may pass an array, which is joined with tabs into the single string the string
    /// overload sends. For example, ["Yes","No"] becomes "Yes\tNo".
    /// </summary>
    public int DialogChoiceMessageBox(string message, string title, [SDKParam(typeof(string[]))] IList choices, uint icon, bool enableCancel)
    {
        var joinedChoices = string.Join("\t", choices.ToArray<string>());
        return InvokeFunction<int>(new object[] { message, title, joinedChoices, icon, enableCancel });
    }

    /// <summary>
    /// The int handle is widened to nint before the call, as in every other overload that takes
    /// parentHandle.
    /// </summary>
    public int DialogChoiceMessageBox(string message, string title, string choices, uint icon, bool enableCancel, int parentHandle)
    {
        return InvokeFunction<int>(new object[] { message, title, choices, icon, enableCancel, (nint)parentHandle });
    }

    public string DialogInputBox(string prompt) => InvokeFunction<string>(new object[] { prompt });

    public string DialogInputBox(string prompt, string title) => InvokeFunction<string>(new object[] { prompt, title });

    public string DialogInputBox(string prompt, string title, string defaultValue) => InvokeFunction<string>(new object[] { prompt, title, defaultValue });

    public string DialogInputBox(string prompt, string title, string defaultValue, int inputType) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, inputType });

    public string DialogInputBox(string prompt, string title, string defaultValue, int inputType, int maxInputLenght) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, inputType, maxInputLenght });

    /// <summary>
    /// Each DialogInputBox overload passes only the arguments it receives, in the same order, to
    /// the same COM member.
    /// </summary>
    public string DialogInputBox(string prompt, string title, string defaultValue, int inputType, int maxInputLenght, int parentHandle) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, inputType, maxInputLenght, (nint)parentHandle });

    public string DialogInputBoxMultiline(string prompt) => InvokeFunction<string>(new object[] { prompt });

    public string DialogInputBoxMultiline(string prompt, string title) => InvokeFunction<string>(new object[] { prompt, title });

    public string DialogInputBoxMultiline(string prompt, string title, string defaultValue) => InvokeFunction<string>(new object[] { prompt, title, defaultValue });

    public string DialogInputBoxMultiline(string prompt, string title, string defaultValue, string syntaxColoring) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, syntaxColoring });

    public string DialogInputBoxMultiline(string prompt, string title, string defaultValue, string syntaxColoring, int maxInputLenght) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, syntaxColoring, maxInputLenght });

    public string DialogInputBoxMultiline(string prompt, string title, string defaultValue, string syntaxColoring, int maxInputLenght, int parentHandle) => InvokeFunction<string>(new object[] { prompt, title, defaultValue, syntaxColoring, maxInputLenght, (nint)parentHandle });

    public int DialogMessageBox(string message, string title, uint style) => InvokeFunction<int>(new object[] { message, title, style });

    /// <summary>
    /// Prepends the subject as its own line. For example, subject "Error" and message "Disk full"
    /// are sent as "Error\nDisk full". The COM call itself takes no separate subject argument.
    /// </summary>
    public int DialogMessageBox(string subject, string message, string title, uint style)
    {
        message = $"{subject}\n{message}";
        return InvokeFunction<int>(new object[] { message, title, style });
    }

    public int DialogMessageBox(string message, string title, uint style, int parentHandle) => InvokeFunction<int>(new object[] { message, title, style, (nint)parentHandle });

    public int DialogMessageBox(string subject, string message, string title, uint style, int parentHandle)
    {
        message = $"{subject}\n{message}";
        return InvokeFunction<int>(new object[] { message, title, style, (nint)parentHandle });
    }

    /// <summary>
    /// The Auto variants follow the same pattern as DialogMessageBox, adding autoMessageId after
    /// the style. The subject overloads prepend the subject line the same way.
    /// </summary>
    public int DialogMessageBoxAuto(string message, string title, uint style, string autoMessageId) => InvokeFunction<int>(new object[] { message, title, style, autoMessageId });

    public int DialogMessageBoxAuto(string subject, string message, string title, uint style, string autoMessageId)
    {
        message = $"{subject}\n{message}";
        return InvokeFunction<int>(new object[] { message, title, style, autoMessageId });
    }

    public int DialogMessageBoxAuto(string message, string title, uint style, string autoMessageId, int parentHandle) => InvokeFunction<int>(new object[] { message, title, style, autoMessageId, (nint)parentHandle });

    public int DialogMessageBoxAuto(string subject, string message, string title, uint style, string autoMessageId, int parentHandle)
    {
        message = $"{subject}\n{message}";
        return InvokeFunction<int>(new object[] { message, title, style, autoMessageId, (nint)parentHandle });
    }

    public long DialogSelectColor() => InvokeFunctionNoParam<long>();

    public long DialogSelectColor(long currentColor) => InvokeFunction<long>(new object[] { currentColor });

    public long DialogSelectColor(long currentColor, long defaultColor) => InvokeFunction<long>(new object[] { currentColor, defaultColor });

    /// <summary>
    /// The currentColor and defaultColor values are passed through unchanged; only the handle is
    /// widened to nint.
    /// </summary>
    public long DialogSelectColor(long currentColor, long defaultColor, int parentHandle) => InvokeFunction<long>(new object[] { currentColor, defaultColor, (nint)parentHandle });

    public string DialogSelectDir(string title, bool openFileDlg, string initialPath, long dwFlags) => InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, dwFlags });

    public string DialogSelectDir(string title, bool openFileDlg, string initialPath, long dwFlags, int parentHandle) => InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, dwFlags, (nint)parentHandle });

    public string DialogSelectFile(string title, bool openFileDlg, string initialPath, string fileFilter, long dwFlags) => InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, fileFilter, dwFlags });

    public string DialogSelectFile(string title, bool openFileDlg, string initialPath, string fileFilter, long dwFlags, int parentHandle) => InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, fileFilter, dwFlags, (nint)parentHandle });

    public string DialogSelectString(string message, string choices, int sortChoices, bool allowMultiSelect, bool allowFilter, string profileKey) => InvokeFunction<string>(new object[] { message, choices, sortChoices, allowMultiSelect, allowFilter, profileKey });

    public string DialogSelectString(string message, string choices, int sortChoices, bool allowMultiSelect, bool allowFilter, string profileKey, int parentHandle) => InvokeFunction<string>(new object[] { message, choices, sortChoices, allowMultiSelect, allowFilter, profileKey, (nint)parentHandle });

    public void EndWaitDlg() => InvokeActionNoParam();

    public bool FetchGlobalConfigFile(string srcFilePath, string dstFilePath) => InvokeFunction<bool>(new object[] { srcFilePath, dstFilePath });

    /// <summary>
    /// Attaches to the running instance registered under progID and sets its version from
    /// ProductVersion. It then switches that same wrapper to the instance belonging to processId,
    /// so the returned object is not the one first found.
    /// </summary>
    [SDKIgnore]
    public static CRMApplication GetInstanceByProcessId(UInt32 processId)
    {
        var crmInstance = MarshalHelper.GetActiveObject<CRMApplication>(progID);
        crmInstance.SetInternalVersion(new CRMVersion(crmInstance.ProductVersion));

        // Replaces the wrapped COM object and re-reads the version from the newly attached
        // instance.
        return crmInstance.InternalGetcRMByProcessID(processId);
    }

    [SDKIgnore]
    public static CRMApplication GetInstanceByProcessId(int processId)
    {
        // Negative ids are rejected before the unsigned cast, which would otherwise wrap -1 to
        // 4294967295. Zero and positive values such as 42 pass through as 42u.
        if (processId < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(processId), "Die ProzessId muss eine positive Zahl sein.");
        }

        return GetInstanceByProcessId((UInt32)processId);
    }

    /// <summary>
    /// Ignores this instance and goes through the static lookup, so each call returns a newly
    /// attached wrapper.
    /// </summary>
    public CRMApplication GetcRMByProcessID(uint processId) => GetInstanceByProcessId(processId);

    public string GetIniProfileString(string section, string property, string defaultValue, string iniFile) => InvokeFunction<string>(new object[] { section, property, defaultValue, iniFile });

    /// <summary>
    /// A null resourceFileName is sent as an empty string; id and the parameters are passed as
    /// given. The overloads differ only in how many params follow id.
    /// </summary>
    public string GetMessageText(string resourceFileName, string id) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id });

    public string GetMessageText(string resourceFileName, string id, string param1) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id, param1 });

    public string GetMessageText(string resourceFileName, string id, string param1, string param2) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id, param1, param2 });

    public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id, param1, param2, param3 });

    public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3, string param4) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id, param1, param2, param3, param4 });

    public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3, string param4, string param5) => InvokeFunction<string>(new object[] { resourceFileName ?? string.Empty, id, param1, param2, param3, param4, param5 });

    /// <summary>
    /// Each HTTP helper returns the string the COM call returns. The timeout overloads append
    /// sendReceiveTimeout as the last argument.
    /// </summary>
    public string HTTPDelete(string url, string headerData) => InvokeFunction<string>(new object[] { url, headerData });

    public string HTTPDelete(string url, string headerData, long sendReceiveTimeout) => InvokeFunction<string>(new object[] { url, headerData, sendReceiveTimeout });

    public string HTTPGET(string url, string headerData) => InvokeFunction<string>(new object[] { url, headerData });

    public string HTTPGET(string url, string headerData, long sendReceiveTimeout) => InvokeFunction<string>(new object[] { url, headerData, sendReceiveTimeout });

    public string HTTPPatch(string url, string headerData, string bodyData) => InvokeFunction<string>(new object[] { url, headerData, bodyData });

    public string HTTPPatch(string url, string headerData, string bodyData, long sendReceiveTimeout) => InvokeFunction<string>(new object[] { url, headerData, bodyData, sendReceiveTimeout });

    public string HTTPPost(string url, string headerData, string bodyData) => InvokeFunction<string>(new object[] { url, headerData, bodyData });

    public string HTTPPost(string url, string headerData, string bodyData, long sendReceiveTimeout) => InvokeFunction<string>(new object[] { url, headerData, bodyData, sendReceiveTimeout });

    public string HTTPPut(string url, string headerData, string bodyData) => InvokeFunction<string>(new object[] { url, headerData, bodyData });

    public string HTTPPut(string url, string headerData, string bodyData, long sendReceiveTimeout) => InvokeFunction<string>(new object[] { url, headerData, bodyData, sendReceiveTimeout });

    public bool InvokeMenu(long menuId, bool synchron) => InvokeFunction<bool>(new object[] { menuId, synchron });

    /// <summary>
    /// Logs in through COM and returns the resulting project wrapped as a Project instance.
    /// </summary>
    public Project Login(string projectpath, string userName, string userPW) => InvokeFunctionGetInstance<Project>(new object[] { projectpath, userName, userPW });

    public string OAuthRedirectDialog(string url) => InvokeFunction<string>(new object[] { url });

    public string OAuthRedirectDialog(string url, string redirectUrl) => InvokeFunction<string>(new object[] { url, redirectUrl });

    /// <summary>
    /// The performance counter calls return nothing. Hit takes an optional additionalInfo as its
    /// second argument.
    /// </summary>
    public void PerformanceCounterCreate(string counterName) => InvokeAction(new object[] { counterName });

    public void PerformanceCounterHit(string counterName) => InvokeAction(new object[] { counterName });

    public void PerformanceCounterHit(string counterName, string additionalInfo) => InvokeAction(new object[] { counterName, additionalInfo });

    public bool SendMail(string address, string subject, string content, string files, long showDialog) => InvokeFunction<bool>(new object[] { address, subject, content, files, showDialog });

    public void SetIniProfileString(string section, string property, string value, string iniFile) => InvokeFunction<string>(new object[] { section, property, value, iniFile });

    public void SetWaitDlgText(string text) => InvokeFunction<string>(text);

    public void StartWaitDlg(string text, bool cancel) => InvokeFunction<string>(new object[] { text, cancel });

    #region Internal Methods / Constructor

    /// <summary>
    /// SetCOMInstanceStore runs before the version is set. Reading ProductVersion here is itself a
    /// COM call, so the wrapped object must be usable at construction.
    /// </summary>
    [SDKIgnore]
    public CRMApplication(object instanceBase, COMInstanceStore comInstanceStore, bool isOwnerOfInstance = true) : base(instanceBase, isOwnerOfInstance)
    {
        SetCOMInstanceStore(comInstanceStore);
        SetInternalVersion(new CRMVersion(ProductVersion));
    }


    /// <summary>
    /// Unlike the other wrappers, this passes the COM member name "GetcRMByProcessID" explicitly,
    /// because its own name differs. The returned object becomes this wrapper's comInstance.
    /// </summary>
    internal CRMApplication InternalGetcRMByProcessID(UInt32 processId)
    {
        // weist der der Instanz die cRM.Application-cominstance zu
        comInstance = InvokeFunction<object>(new object[] { processId }, "GetcRMByProcessID");
        // Needed because the new instance may report a different ProductVersion than the one first
        // attached.
        SetInternalVersion(new CRMVersion(ProductVersion));
        return this;
    }
    #endregion

    #region Methods with InternalVersionGuard
    /// <summary>
    /// Arguments go to COM in the order server, user, password, windowsAuth, dbSystem. The second
    /// overload appends customConnectOptions.
    /// </summary>
    public void SetDBConnectInfo(string dbServer, string dbUser, string dbPwd, bool windowsAuth, int dbSystem)
    {
        InvokeAction(new object[] { dbServer, dbUser, dbPwd, windowsAuth, dbSystem });
    }

    public void SetDBConnectInfo(string dbServer, string dbUser, string dbPwd, bool windowsAuth, int dbSystem, string customConnectOptions)
    {
        InvokeAction(new object[] { dbServer, dbUser, dbPwd, windowsAuth, dbSystem, customConnectOptions });
    }

    /// <summary>
    /// Adds initialDelay as a third argument to the StartWaitDlg call.
    /// </summary>
    public void StartWaitDlg(string text, bool cancel, long initialDelay) => InvokeFunction<string>(new object[] { text, cancel, initialDelay });

    public bool StoreGlobalConfigFile(string srcFilePath, string dstFilePath) => InvokeFunction<bool>(new object[] { srcFilePath, dstFilePath });
    #endregion

    /// <summary>
    /// The explicit interface members forward to the public members, so calls through
    /// ICRMApplication reach the same COM members.
    /// </summary>
    IProject ICRMApplication.CurrentProject => CurrentProject;

    string ICRMApplication.DBServerName => DBServerName;

    string ICRMApplication.AppTitle => AppTitle;

    string ICRMApplication.Decrypt(string input, string key) => Decrypt(input, key);

    string ICRMApplication.Encrypt(string input, string key) => Encrypt(input, key);

    /// <summary>
    /// Encrypt and Decrypt both pass input and key to COM in that order and return its string.
    /// </summary>
    public string Encrypt(string input, string key) => InvokeFunction<string>(new object[] { input, key });

    public string Decrypt(string input, string key) => InvokeFunction<string>(new object[] { input, key });

    /// <summary>
    /// Joins message and text with a newline, and adds the button and icon enum values into one
    /// style. For example, YesNo (4) plus Question (32) gives 36. The handle goes through the int
    /// overload, and the int result is cast to DialogResult.
    /// </summary>
    DialogResult ICRMApplication.DialogMessageBox(string message, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon, IntPtr parentHandle)
    {
        return (DialogResult)DialogMessageBox(message + "\n" + text, title, (uint)buttons + (uint)icon, (int)parentHandle);
    }
    #endregion
}
