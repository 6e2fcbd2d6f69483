// Stand-in for the maker's script core library: the enums the SDK's attributes name.
namespace Cosmolink.Scripting.SDKCore.Enums;

public enum SDKInitializationType
{
    None, Static, Dynamic, SoftInit, NoShortcuts, ByParent, Attachable, Forbidden, FromExisting,
    AutoCreateable, Causedly, UnderlyingInstanceOnly
}

public enum SDKAvailability
{
    None, Always, All, Everywhere, OnlyClient, ClientWindowsOnly, RequiresRuntimeAccess, ScriptObject, CS_And_JS
}
