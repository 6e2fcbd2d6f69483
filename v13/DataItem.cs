/*
 * Wraps a single record and reads one field at a time. GetContentsValueByName passes the field
 * name as the only argument of a call on the wrapped instance. It then hands the possibly null
 * result through ToJsCompatibleObject so that scripts receive a value they can use.
 */
#nullable enable

using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;

using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>Represents SDK object class <see cref="DataItem"/>.</summary>
    [SDKClass(null, null, SDKInitializationType.Forbidden, SDKAvailability.ScriptObject, true, true)]
    public class DataItem : COMInstanceObject
    {
        #region constructors

        [SDKIgnore]
        public DataItem(object instance) : base(instance, true) { }

        #endregion

        #region Methods

        /// <summary>Description for GetContentsValueByName</summary>
        /// <param name="fieldName">fieldName Description</param>
        /// <returns>GetContentsValueByName description</returns>
        public object? GetContentsValueByName(string fieldName) => InvokeFunction<object?>(new object[] { fieldName }).ToJsCompatibleObject();

        #endregion
    }
}
