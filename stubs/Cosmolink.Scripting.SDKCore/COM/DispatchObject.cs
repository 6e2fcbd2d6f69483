// Stand-in for the maker's script core library: an automation object held through its IDispatch.
using Cosmolink.Scripting.SDKCore.Interfaces;

namespace Cosmolink.Scripting.SDKCore.COM;

public class DispatchObject(IDispatch dispatch) : COMInstanceObjectBase(dispatch);
