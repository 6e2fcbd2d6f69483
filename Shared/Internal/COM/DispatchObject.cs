/*
 * Exposes the SDK core DispatchObject in this namespace, handing the IDispatch straight to the
 * base constructor.
 */
using Cosmolink.Scripting.SDKCore;

namespace dravoBex.SDK.WindowsClient.Shared.Internal.COM
{
    public class DispatchObject : Cosmolink.Scripting.SDKCore.COM.DispatchObject
    {
        [SDKIgnore]
        public DispatchObject(Cosmolink.Scripting.SDKCore.Interfaces.IDispatch dispatch) : base(dispatch)
        {
        }
    }
}
