/*
 * Serves as the entry point to the email marketing tool: it creates or loads mailings and
 * recipient lists, and lists mailing lists, recipient lists and folders. Each method packs its
 * arguments into an object array and passes them with the member name to the base invoke helpers.
 * Those helpers return either a plain value or a result wrapped in the requested SDK type, so a
 * mailing from CreateMailing or GetMailing leads straight into EmailToolMailing. Nothing is cached
 * here, and every property read and call goes through the wrapped instance.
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
  public class EmailTool : COMInstanceObject
  {
    [SDKIgnore]
    public EmailTool(object instance) : base(instance, true)
    {
    }

    /// <summary>
    /// There is no backing field, so each read asks the wrapped object again and reflects its state
    /// at the time of that read.
    /// </summary>
    public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
    public string Name { get { return InvokePropertyGet<string>("Name"); } }
    
    public dravoBex.SDK.WindowsClient.v13.EmailToolMailing CreateMailing(string mailingName, string mailingDescription)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.EmailToolMailing>(new object[] { mailingName, mailingDescription }, "CreateMailing");
    }
    public dravoBex.SDK.WindowsClient.v13.EmailToolRecipientList CreateRecipientList(string name, string description, string attributesStructureFileName)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.EmailToolRecipientList>(new object[] { name, description, attributesStructureFileName }, "CreateRecipientList");
    }
    public dravoBex.SDK.WindowsClient.v13.EmailToolMailing GetMailing(string mailingId)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.EmailToolMailing>(new object[] { mailingId }, "GetMailing");
    }
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetMailingLists()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetMailingLists");
    }
    /// <summary>
    /// This uses the same member name as the parameterless overload but passes the ID as a single
    /// argument, while the other overload uses the no-parameter helper instead of an empty array.
    /// </summary>
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetMailingLists(string mailingListID)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>(new object[] { mailingListID }, "GetMailingLists");
    }
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetRecipientFolders()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetRecipientFolders");
    }
    /// <summary>
    /// Loading a list by ID also takes the attributes structure file name, just as
    /// CreateRecipientList does.
    /// </summary>
    public dravoBex.SDK.WindowsClient.v13.EmailToolRecipientList GetRecipientList(string mailingListID, string attributesStructureFileName)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.EmailToolRecipientList>(new object[] { mailingListID, attributesStructureFileName }, "GetRecipientList");
    }
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetRecipientLists()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetRecipientLists");
    }
    [CRM11Version(5)]
    public bool SetOption(string option, string value)
    {
      return InvokeFunction<bool>(new object[] { option, value }, "SetOption");
    }
  }
}
