// Stand-in for the maker's script core library: calls a member of a .NET automation object by name,
// as IDispatch would for a COM object. Arguments convert to the parameter types (numbers, handles,
// variants), missing optional arguments take their defaults, and by-ref results are copied back.
using System.Globalization;
using System.Reflection;

namespace Cosmolink.Scripting.SDKCore.COM;

internal static class LateBinder
{
    public static object? Invoke(object target, string name, BindingFlags kind, object?[] args)
    {
        var type = target.GetType();
        if (kind == BindingFlags.GetProperty && args.Length == 0 && type.GetProperty(name) is { } getter)
            return getter.GetValue(target, null);
        if (kind == BindingFlags.SetProperty && type.GetProperty(name) is { CanWrite: true } setter)
        {
            setter.SetValue(target, ChangeType(args[0], setter.PropertyType), null);
            return null;
        }
        // IDispatch answers a method call on a property and a property read of a method alike.
        if (kind == BindingFlags.InvokeMethod && args.Length == 0 && type.GetMethod(name, Type.EmptyTypes) == null && type.GetProperty(name) is { } property)
            return property.GetValue(target, null);
        foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                     .Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length))
        {
            var parameters = method.GetParameters();
            if (args.Length > parameters.Length || parameters.Skip(args.Length).Any(p => !p.IsOptional)) continue;
            var values = new object?[parameters.Length];
            try
            {
                for (var i = 0; i < parameters.Length; i++)
                    values[i] = i < args.Length ? ChangeType(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
            }
            catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException)
            {
                continue;
            }
            var result = method.Invoke(target, values);
            for (var i = 0; i < args.Length; i++)
                if (parameters[i].ParameterType.IsByRef) args[i] = values[i];
            return result;
        }
        throw new MissingMemberException(type.Name, name);
    }

    private static object? ChangeType(object? value, Type type)
    {
        if (type.IsByRef) type = type.GetElementType()!;
        if (value == null || type.IsInstanceOfType(value) || type == typeof(object)) return value;
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (value is IntPtr ptr) value = ptr.ToInt64();
        if (type == typeof(IntPtr)) return new IntPtr(Convert.ToInt64(value, CultureInfo.InvariantCulture));
        if (type.IsEnum) return Enum.ToObject(type, value);
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        throw new InvalidCastException($"{value.GetType().Name} -> {type.Name}");
    }
}
