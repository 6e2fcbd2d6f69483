// Stand-in for the maker's script core library: the interfaces the SDK's files name.
using Microsoft.ClearScript;

namespace Cosmolink.Scripting.SDKCore.Interfaces;

/// <summary>An automation object that answers calls by member name (late bound).</summary>
public interface IDispatch { }

/// <summary>A wrapper the script runtime binds to the script instance that uses it.</summary>
public interface ITypeScriptInstanceBindable
{
    void BindTypeScriptInstance(IScriptObject instance);
}
