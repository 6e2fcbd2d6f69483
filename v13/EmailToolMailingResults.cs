/*
 * Reads the outcome of a mailing: bounces, reports and recipients come back as DataCollection
 * wrappers, and statistics come back as a single DataItem. Instances come from
 * EmailToolMailing.GetResults, and each method calls the wrapped object by member name without
 * caching.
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
  public class EmailToolMailingResults : COMInstanceObject
  {
    [SDKIgnore]
    public EmailToolMailingResults(object instance) : base(instance, true)
    {
    }

    public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
    
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetBounces()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetBounces");
    }
    /// <summary>
    /// Statistics are the only result here returned as one DataItem instead of a collection.
    /// </summary>
    public dravoBex.SDK.WindowsClient.v13.DataItem GetStatistics()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataItem>("GetStatistics");
    }
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetReports()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetReports");
    }
    /// <summary>
    /// This passes reportType as the only argument to the same member the parameterless overload
    /// calls, while that overload uses the no-parameter helper rather than an empty argument array.
    /// </summary>
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetReports(string reportType)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>(new object[] { reportType }, "GetReports");
    }
    [CRM11Version(2)]
    public dravoBex.SDK.WindowsClient.v13.DataCollection GetMailingRecipients()
    {
      return InvokeFunctionNoParamGetInstance<dravoBex.SDK.WindowsClient.v13.DataCollection>("GetMailingRecipients");
    }
  }
}
