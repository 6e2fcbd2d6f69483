/*
 * Wraps one mailing so scripts can read its ID, status and whether it exists, get and set named
 * properties, and attach recipient lists by ID. Scripts can also save and display the mailing and
 * fetch its results as an EmailToolMailingResults wrapper. Recipient list IDs here are plain
 * strings, not list wrappers.
 */
using dravoBex.SDK.WindowsClient.Shared;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.Shared.Internal.Attributes;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.COM;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;

namespace dravoBex.SDK.WindowsClient.v13
{
  [Cosmolink.Scripting.SDKCore.SDKClass(null,null,SDKInitializationType.None,SDKAvailability.ClientWindowsOnly)]
  public class EmailToolMailing : COMInstanceObject
  {
    [SDKIgnore]
    public EmailToolMailing(object instance) : base(instance, true)
    {
    }

    public string ID { get { return InvokePropertyGet<string>("ID"); } }
    public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
    public long Status { get { return InvokePropertyGet<long>("Status"); } }
    public bool Exists { get { return InvokePropertyGet<bool>("Exists"); } }
    [CRM11Version(1)]
    public bool SetProperty(string name, object value)
    {
      return InvokeFunction<bool>(new object[] { name, value }, "SetProperty");
    }
    [CRM11Version(1)]
    public object GetProperty(string name)
    {
      // The raw value is passed through ToJsCompatibleObject before it is returned, so scripts get
      // the converted form rather than the COM value, while SetProperty sends its value as given.
      return InvokeFunction<object>(new object[] { name }, "GetProperty").ToJsCompatibleObject();
    }
    public bool AddRecipientList(string recipientListId)
    {
      return InvokeFunction<bool>(new object[] { recipientListId }, "AddRecipientList");
    }
    /// <summary>
    /// Save returns a string, unlike the other actions here, which return a bool.
    /// </summary>
    public string Save()
    {
      return InvokeFunctionNoParam<string>("Save");
    }
    public bool Display()
    {
      return InvokeFunctionNoParam<bool>("Display");
    }
    public dravoBex.SDK.WindowsClient.v13.EmailToolMailingResults GetResults()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.EmailToolMailingResults>("GetResults");
    }
  }
}
