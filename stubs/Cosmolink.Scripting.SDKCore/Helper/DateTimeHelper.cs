// Stand-in for the maker's script core library: JavaScript Date <-> DateTime through the running
// ClearScript engine.
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;

namespace Cosmolink.Scripting.SDKCore.Helper;

public static class DateTimeHelper
{
    private static readonly DateTime Epoch = new(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>A JS Date of the running (or given) engine; without an engine the DateTime stays.</summary>
    public static object ToJsDate(DateTime dateTime, ScriptEngine? engine = null)
    {
        engine ??= ScriptEngine.Current;
        if (engine == null) return dateTime;
        var utc = dateTime.Kind == DateTimeKind.Utc ? dateTime : DateTime.SpecifyKind(dateTime, DateTimeKind.Local).ToUniversalTime();
        return ((ScriptObject)engine.Script.Date).Invoke(true, (utc - Epoch).TotalMilliseconds);
    }

    /// <summary>The local DateTime of a JS Date; a DateTime stays, anything else converts.</summary>
    public static DateTime FromJsDate(object value) => value switch
    {
        DateTime dateTime => dateTime,
        IJavaScriptObject date when IsJsDate(date) =>
            Epoch.AddMilliseconds(Convert.ToDouble(date.InvokeMethod("getTime"))).ToLocalTime(),
        null => default,
        _ => Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture),
    };

    public static object ToJsDate(this DateTime dateTime) => ToJsDate(dateTime, null);

    /// <summary>A JS Date: an object with a getTime function.</summary>
    public static bool IsJsDate(IJavaScriptObject value) => value.GetProperty("getTime") is IJavaScriptObject { Kind: JavaScriptObjectKind.Function };
}
