// Stand-in for the maker's script core library: finds the running automation server of a ProgID.
using System.Runtime.InteropServices;
using Cosmolink.Scripting.SDKCore.COM;

namespace Cosmolink.Scripting.SDKCore.Helper;

public static class MarshalHelper
{
    /// <summary>COM's "operation unavailable" (MK_E_UNAVAILABLE): no such server is running.</summary>
    private const int OperationUnavailable = unchecked((int)0x800401E3);

    /// <summary>
    /// The running object of the ProgID wrapped as T: from the running object table where there is one,
    /// else (Mono has none) the object that the running server put into the AppDomain's data under its ProgID.
    /// </summary>
    public static T GetActiveObject<T>(string progID) where T : COMInstanceObjectBase
    {
        object? instance = AppDomain.CurrentDomain.GetData(progID);
        if (instance == null && Type.GetType("Mono.Runtime") == null)
            instance = Marshal.GetActiveObject(progID);
        if (instance == null)
            throw new COMException($"Operation unavailable: '{progID}' läuft nicht.", OperationUnavailable);
        return (T)Activator.CreateInstance(typeof(T), instance, new COMInstanceStore(), true);
    }
}
