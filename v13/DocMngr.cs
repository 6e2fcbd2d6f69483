/*
 * Lets scripts attach a file to a CRM record as a document by passing each call's arguments,
 * packed in an object array, to the wrapped COM object by member name. Two forms take Record and
 * Relation wrappers and unwrap them to their COM instances, while the third names the view, record
 * and relation by strings. The Ext forms return the result wrapped as a Record, and AppendFile
 * returns only a bool.
 */
using dravoBex.SDK.WindowsClient.Shared;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.COM;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;

namespace dravoBex.SDK.WindowsClient.v13
{
  [Cosmolink.Scripting.SDKCore.SDKClass(null,null,SDKInitializationType.None,SDKAvailability.ClientWindowsOnly)]
  public class DocMngr : COMInstanceObject
  {
    [SDKIgnore]
    public DocMngr(object instance) : base(instance, true)
    {
    }

    public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
    
    public bool AppendFile(dravoBex.SDK.WindowsClient.v13.Record @record, dravoBex.SDK.WindowsClient.v13.Relation relation, string @file, string docDescriptionConfig)
    {
      // A null record or relation throws NullReferenceException here, because COMInstance is read
      // before anything is invoked.
      return InvokeFunction<bool>(new object[] { @record.COMInstance, relation.COMInstance, @file, docDescriptionConfig }, "AppendFile");
    }
    public dravoBex.SDK.WindowsClient.v13.Record AppendFileExt(dravoBex.SDK.WindowsClient.v13.Record @record, dravoBex.SDK.WindowsClient.v13.Relation relation, string @file, string docDescriptionConfig)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.Record>(new object[] { @record.COMInstance, relation.COMInstance, @file, docDescriptionConfig }, "AppendFileExt");
    }
    public dravoBex.SDK.WindowsClient.v13.Record AppendFileExt2(string viewName, string recordId, string relationToken, string @file, string docDescriptionConfig)
    {
      return InvokeFunctionGetInstance<dravoBex.SDK.WindowsClient.v13.Record>(new object[] { viewName, recordId, relationToken, @file, docDescriptionConfig }, "AppendFileExt2");
    }
  }
}
