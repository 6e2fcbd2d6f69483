// Part of the CRM client stand-in: the script context of a project and the project's script runs. A
// script runs in a new ClearScript V8 engine with the client as `cRM` and the context as `ScriptContext`.
using Cosmolink.Scripting.SDKCore.Extensions;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;

namespace CrmClient;

public partial class Project
{
    public ScriptContext CreateScriptContext() => new(this);

    public bool ExecuteScriptByCode(string code) => RunScript(code, null);

    public bool ExecuteScriptByFilename(string scriptFilePath) => File.Exists(scriptFilePath) && RunScript(File.ReadAllText(scriptFilePath), null);

    /// <summary>Runs the script; a script error is shown to the user and gives false.</summary>
    internal bool RunScript(string code, ScriptContext? context)
    {
        using var engine = new V8ScriptEngine(V8ScriptEngineFlags.EnableDateTimeConversion);
        engine.AddHostObject("cRM", App);
        if (context != null) engine.AddHostObject("ScriptContext", context);
        try
        {
            engine.Execute(code);
            return true;
        }
        catch (ScriptEngineException e)
        {
            App.Shown.Add($"Skriptfehler|{App.AppTitle}|{e.ErrorDetails}|");
            return false;
        }
    }
}

/// <summary>Named values handed to and from a script, in the order they were first set; indexes count from 0.</summary>
public class ScriptContext(Project project)
{
    private readonly List<KeyValuePair<string, object?>> properties = [];

    public long PropertyCount => properties.Count;

    /// <summary>The index of a key (a name, or an index as a number); -1 when there is none.</summary>
    private int IndexOf(object key) => key is string name
        ? properties.FindIndex(p => p.Key.Equals(name, StringComparison.OrdinalIgnoreCase))
        : Convert.ToInt64(key) is var index && index >= 0 && index < properties.Count ? (int)index : -1;

    public object? GetProperty(object key, object? defaultValue = null) => IndexOf(key) is var i and >= 0 ? properties[i].Value : defaultValue;

    public string GetPropertyKey(long index) => IndexOf(index) is var i and >= 0 ? properties[i].Key : "";

    public void SetProperty(string key, object? value)
    {
        var property = new KeyValuePair<string, object?>(key, value.ToCSharpCompatibleObject());
        if (IndexOf(key) is var i and >= 0) properties[i] = property;
        else properties.Add(property);
    }

    public bool RemoveProperty(object key)
    {
        var i = IndexOf(key);
        if (i >= 0) properties.RemoveAt(i);
        return i >= 0;
    }

    public void ClearProperties() => properties.Clear();

    public bool ExecuteScriptByCode(string code) => project.RunScript(code, this);

    public bool ExecuteScriptByFileName(string scriptFilePath) => File.Exists(scriptFilePath) && project.RunScript(File.ReadAllText(scriptFilePath), this);
}
