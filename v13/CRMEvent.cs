/*
 * Wraps an event object received from the host as IDispatch. It exposes the cancel flag and data
 * string as read-write properties, and the project, two records, record set, view and changed
 * fields as wrapped instances.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.COM;
using Cosmolink.Scripting.SDKCore.Interfaces;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(name: "CRMEvent", shortcut: "cRMEvent", initializationType: SDKInitializationType.NoShortcuts, sdkAvailability: SDKAvailability.RequiresRuntimeAccess)]
public class CRMEvent : COMInstanceObject
{
    /// <summary>
    /// Both constructors pass true as the owner flag; only this one calls SetCOMInstanceStore.
    /// </summary>
    [SDKIgnore]
    public CRMEvent(IDispatch dispatch, COMInstanceStore comInstanceStore) : base(dispatch, true)
    {
        this.SetCOMInstanceStore(comInstanceStore);
    }

    [SDKIgnore]
    public CRMEvent(IDispatch dispatch) : base(dispatch, true) { }

    #region Attributes
    /// <summary>
    /// Setting Cancel or Data writes directly to the COM event object.
    /// </summary>
    public bool Cancel { get => InvokePropertyGet<bool>(); set => InvokePropertySet(value); }

    public ListEventFieldChange ChangedFields { get => InvokePropertyGetInstance<ListEventFieldChange>(); }

    public string Data { get => InvokePropertyGet<string>(); set => InvokePropertySet(value); }

    public Project Project { get => InvokePropertyGetInstance<Project>(); }

    public Record Record1 { get => InvokePropertyGetInstance<Record>(); }

    public Record Record2 { get => InvokePropertyGetInstance<Record>(); }

    public RecordSet RecordSet { get => InvokePropertyGetInstance<RecordSet>(); }

    public View View { get => InvokePropertyGetInstance<View>(); }
    #endregion
}
