// Stand-in for the maker's script core library: the base of every SDK wrapper. It holds the wrapped
// automation object and calls its members late, by name, through Type.InvokeMember: a real COM object
// answers through IDispatch, a .NET object through reflection.
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cosmolink.Scripting.SDKCore.COM;

public abstract class COMInstanceObjectBase : IDisposable, IAsyncDisposable
{
    protected object comInstance;
    protected readonly string _identifier;
    private readonly bool isOwnerOfInstance;
    private COMInstanceStore? comInstanceStore;
    private bool disposed;

    protected COMInstanceObjectBase(object instance, bool isOwnerOfInstance = true)
    {
        comInstance = instance;
        this.isOwnerOfInstance = isOwnerOfInstance;
        _identifier = $"{GetType().Name}#{RuntimeHelpers.GetHashCode(this)}";
    }

    /// <summary>The wrapped automation object.</summary>
    [SDKIgnore]
    public object COMInstance => comInstance;

    [SDKIgnore]
    public void SetCOMInstanceStore(COMInstanceStore store) => comInstanceStore = store;

    /// <summary>Wraps a returned automation object in the SDK type T.</summary>
    protected virtual T CreateInstance<T>(params object[]? objects) where T : class
        => (T)Activator.CreateInstance(typeof(T), objects);

    #region Invoke helpers
    protected T InvokeFunction<T>(params object[] args) => Convert<T>(Invoke(CallerName(), BindingFlags.InvokeMethod, args));
    protected T InvokeFunction<T>(object[] args, string name) => Convert<T>(Invoke(name, BindingFlags.InvokeMethod, args));
    protected T InvokeFunction<T>(ref object[] args, ParameterModifier modifiers)
        => Convert<T>(Invoke(CallerName(), BindingFlags.InvokeMethod, args, modifiers));
    protected T InvokeFunctionNoParam<T>() => Convert<T>(Invoke(CallerName(), BindingFlags.InvokeMethod, []));
    protected T InvokeFunctionNoParam<T>(string name) => Convert<T>(Invoke(name, BindingFlags.InvokeMethod, []));
    protected T InvokeFunctionGetInstance<T>(params object[] args) where T : class => Wrap<T>(Invoke(CallerName(), BindingFlags.InvokeMethod, args));
    protected T InvokeFunctionGetInstance<T>(object[] args, string name) where T : class => Wrap<T>(Invoke(name, BindingFlags.InvokeMethod, args));
    protected T InvokeFunctionNoParamGetInstance<T>() where T : class => Wrap<T>(Invoke(CallerName(), BindingFlags.InvokeMethod, []));
    protected T InvokeFunctionNoParamGetInstance<T>(string name) where T : class => Wrap<T>(Invoke(name, BindingFlags.InvokeMethod, []));
    protected void InvokeAction(params object[] args) => Invoke(CallerName(), BindingFlags.InvokeMethod, args);
    protected void InvokeAction(object[] args, string name) => Invoke(name, BindingFlags.InvokeMethod, args);
    protected void InvokeActionNoParam() => Invoke(CallerName(), BindingFlags.InvokeMethod, []);
    protected void InvokeActionNoParam(string name) => Invoke(name, BindingFlags.InvokeMethod, []);
    protected T InvokePropertyGet<T>() => Convert<T>(Invoke(CallerName(), BindingFlags.GetProperty, []));
    protected T InvokePropertyGet<T>(string name) => Convert<T>(Invoke(name, BindingFlags.GetProperty, []));
    protected T InvokePropertyGetInstance<T>() where T : class => Wrap<T>(Invoke(CallerName(), BindingFlags.GetProperty, []));
    protected T InvokePropertyGetInstance<T>(string name) where T : class => Wrap<T>(Invoke(name, BindingFlags.GetProperty, []));
    protected void InvokePropertySet(object value) => Invoke(CallerName(), BindingFlags.SetProperty, [value]);
    protected void InvokePropertySet(object value, string name) => Invoke(name, BindingFlags.SetProperty, [value]);
    #endregion

    /// <summary>
    /// The name of the wrapper member that called a helper without naming the client member: the first
    /// frame outside this library, without get_/set_, an interface prefix or a lambda's decoration.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string CallerName()
    {
        var own = typeof(COMInstanceObjectBase).Assembly;
        foreach (var frame in new StackTrace(1, false).GetFrames() ?? [])
        {
            var method = frame.GetMethod();
            if (method == null || method.DeclaringType?.Assembly == own) continue;
            var name = method.Name;
            if (name.StartsWith("<")) name = name.Substring(1, name.IndexOf('>') - 1);
            else if (method.DeclaringType?.Name.StartsWith("<") == true) name = method.DeclaringType.Name.Substring(1, method.DeclaringType.Name.IndexOf('>') - 1);
            name = name.Substring(name.LastIndexOf('.') + 1);
            return name.StartsWith("get_") || name.StartsWith("set_") ? name.Substring(4) : name;
        }
        throw new InvalidOperationException("Der aufrufende Member konnte nicht ermittelt werden.");
    }

    private object? Invoke(string name, BindingFlags kind, object[] args, ParameterModifier? modifiers = null)
    {
        if (comInstance == null) throw new ObjectDisposedException(_identifier);
        var flags = kind | BindingFlags.Public | BindingFlags.Instance | BindingFlags.OptionalParamBinding;
        try
        {
            if (Marshal.IsComObject(comInstance))
                return comInstance.GetType().InvokeMember(name, flags, null, comInstance, args,
                    modifiers == null ? null : [modifiers.Value], CultureInfo.InvariantCulture, null);
            return LateBinder.Invoke(comInstance, name, kind, args);
        }
        catch (TargetInvocationException e) when (e.InnerException != null)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    private T Wrap<T>(object? result) where T : class
    {
        if (result == null || result is DBNull) return null!;
        if (result is T same) return same;
        var instance = CreateInstance<T>(result);
        if (instance is IDisposable disposable) comInstanceStore?.Add(disposable);
        return instance;
    }

    private T Convert<T>(object? result)
    {
        if (result == null || result is DBNull) return default!;
        if (result is T value) return value;
        if (typeof(COMInstanceObjectBase).IsAssignableFrom(typeof(T))) 
            return (T)typeof(COMInstanceObjectBase).GetMethod(nameof(Wrap), BindingFlags.NonPublic | BindingFlags.Instance)!.MakeGenericMethod(typeof(T)).Invoke(this, [result]);
        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (target.IsEnum) return (T)Enum.ToObject(target, result);
        if (target == typeof(IntPtr)) return (T)(object)new IntPtr(System.Convert.ToInt64(result));
        if (result is IntPtr ptr) result = ptr.ToInt64();
        return (T)System.Convert.ChangeType(result, target, CultureInfo.InvariantCulture);
    }

    [SDKIgnore]
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    [SDKIgnore]
    public ValueTask DisposeAsync()
    {
        Dispose();
        return default;
    }

    /// <summary>Releases the wrapped object (and what this wrapper's store holds) once.</summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed) return;
        disposed = true;
        comInstanceStore?.Dispose();
        if (!isOwnerOfInstance || comInstance == null) return;
        if (Marshal.IsComObject(comInstance)) Marshal.ReleaseComObject(comInstance);
        else (comInstance as IDisposable)?.Dispose();
    }
}
