// Part of the CRM client stand-in: the status of an automation object's last operation, as the
// client's OLE error information gives it (LastError of the document manager, the email tool, …).
using System.Runtime.InteropServices;

namespace CrmClient;

public class OLEError(long errorCode = 0, string errorText = "", string errorAppendix = "", long nativeErrorCode = 0)
{
    // A Windows error wrapped in an HRESULT (facility 7) keeps the Windows error number.
    internal OLEError(Exception e) : this(e.HResult, e.Message, e.Data["Appendix"] as string ?? (e as FileNotFoundException)?.FileName ?? "",
        (e.HResult >> 16 & 0x1FFF) == 7 ? e.HResult & 0xFFFF : 0) { }

    public long ErrorCode => errorCode;
    public string ErrorText => errorText;
    public string ErrorAppendix => errorAppendix;
    public long NativeErrorCode => nativeErrorCode;

    /// <summary>"Not found" (HRESULT of ERROR_NOT_FOUND) for the thing of that id.</summary>
    internal static COMException NotFound(string text, string id)
    {
        var e = new COMException(text, unchecked((int)0x80070490));
        e.Data["Appendix"] = id;
        return e;
    }
}

/// <summary>An automation object that reports the failure of its last operation in LastError.</summary>
public abstract class ErrorReporting
{
    public OLEError LastError { get; private set; } = new();

    /// <summary>Runs the operation; a failure gives the fallback and is kept in LastError.</summary>
    internal T Run<T>(Func<T> operation, T failed)
    {
        try
        {
            var result = operation();
            LastError = new OLEError();
            return result;
        }
        catch (Exception e) when (e is ExternalException or IOException or ArgumentException or UnauthorizedAccessException)
        {
            LastError = new OLEError(e);
            return failed;
        }
    }

    /// <summary>The file's name; a missing file is an error.</summary>
    internal static string ExistingFile(string file)
        => File.Exists(file) ? file : throw new FileNotFoundException($"Die Datei '{file}' wurde nicht gefunden.", file);
}
