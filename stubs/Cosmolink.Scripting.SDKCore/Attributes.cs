// Stand-in for the maker's script core library (Cosmolink.Scripting.SDKCore), which is not to be had:
// the metadata attributes the SDK's files use. They only describe members for the script runtime.
using Cosmolink.Scripting.SDKCore.Enums;

namespace Cosmolink.Scripting.SDKCore;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class SDKClassAttribute : Attribute
{
    public SDKClassAttribute(string? className = null, string? alias = null, SDKInitializationType type = default,
        SDKAvailability availability = default, bool enumerable = false, bool rental = false, string? info = null,
        bool longRunning = false, bool isExpandoObject = false, string? documentation = null, string? browserAlias = null)
    {
        Name = className;
        Shortcut = alias;
        SDKInitializationType = type;
        SDKAvailability = availability;
    }

    public SDKClassAttribute(string name, SDKInitializationType initializationType) : this(name, null, initializationType) { }

    public SDKClassAttribute(string name, string shortcut, SDKInitializationType initializationType, SDKAvailability sdkAvailability)
        : this(name, shortcut, initializationType, sdkAvailability, false) { }

    public SDKClassAttribute(SDKAvailability availability, SDKInitializationType typeInitialization)
        : this(null, null, typeInitialization, availability) { }

    public SDKClassAttribute(bool available, SDKInitializationType initializationType) : this(null, null, initializationType) { }

    public string? Name { get; set; }
    public string? Shortcut { get; set; }
    public SDKInitializationType SDKInitializationType { get; set; }
    public SDKAvailability SDKAvailability { get; set; }
}

[AttributeUsage(AttributeTargets.Interface)]
public class SDKInterfaceAttribute(string? name) : Attribute
{
    public string? Name { get; } = name;
}

[AttributeUsage(AttributeTargets.All)]
public class SDKIgnoreAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Parameter)]
public class SDKParamAttribute(Type type) : Attribute
{
    public Type Type { get; } = type;
}

public enum SDKParameterDirection { FilePath }

[AttributeUsage(AttributeTargets.Parameter)]
public class SDKParameterAttribute(SDKParameterDirection direction) : Attribute
{
    public SDKParameterDirection Direction { get; } = direction;
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
public class SDKPropertyTypeAttribute(Type type) : Attribute
{
    public Type Type { get; } = type;
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
public class SDKReturnTypeAttribute(Type type) : Attribute
{
    public Type Type { get; } = type;
}

[AttributeUsage(AttributeTargets.Constructor)]
public class SDKConstructorAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Method)]
public class SDKMethodAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SDKPropertyAttribute : Attribute { }

/// <summary>A client version, major and service pack.</summary>
public class SDKVersion(uint major, uint minor)
{
    public uint Major { get; } = major;
    public uint Minor { get; } = minor;

    public override string ToString() => $"{Major}.{Minor:000}";
}

/// <summary>Marks a member as needing the given client version.</summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class SDKVersionAttribute : Attribute
{
    public SDKVersionAttribute(SDKVersion version, bool causesException, string? description = null)
    {
        Version = version;
        CausesException = causesException;
        Description = description;
    }

    public SDKVersion Version { get; }
    public bool CausesException { get; }
    public string? Description { get; }
}
