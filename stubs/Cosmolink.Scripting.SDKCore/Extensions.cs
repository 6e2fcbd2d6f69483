// Stand-in for the maker's script core library: conversions at the border between script and client.
using System.Collections;
using Cosmolink.Scripting.SDKCore.Helper;
using Microsoft.ClearScript.JavaScript;

namespace Cosmolink.Scripting.SDKCore.Extensions;

public static class Extensions
{
    /// <summary>A client value as the script wants it: a DateTime becomes a JS Date.</summary>
    public static object ToJsCompatibleObject(this object? value) => value switch
    {
        DateTime dateTime => DateTimeHelper.ToJsDate(dateTime),
        DBNull => null!,
        _ => value!,
    };

    /// <summary>A script value as the client wants it: a JS Date becomes a DateTime, an array an object[].</summary>
    public static object ToCSharpCompatibleObject(this object? value) => value switch
    {
        IJavaScriptObject date when DateTimeHelper.IsJsDate(date) => DateTimeHelper.FromJsDate(value),
        IJavaScriptObject { Kind: JavaScriptObjectKind.Array } and IList list => list.Cast<object>().Select(ToCSharpCompatibleObject).ToArray(),
        _ => value!,
    };

    public static T[] ToArray<T>(this IList list) => list.Cast<object>().Select(x => (T)System.Convert.ChangeType(x, typeof(T))).ToArray();
}
