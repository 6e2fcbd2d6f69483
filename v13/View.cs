/*
 * Wraps a view and exposes its state (edit mode, filter flags, record counts and view mode), its
 * configuration, its current record or record set, and actions such as activating, closing,
 * updating and switching to map display. Most members forward directly by name to the base-class
 * helpers. A few consult InternalVersion: one calls GuardMethod before forwarding, and the
 * cursorMode overloads pick a different argument list for versions below 12.0. Record sets,
 * records and input forms come back as wrapper instances, so further work goes through those
 * types.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System.ComponentModel;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class View : COMInstanceObject {
	[SDKIgnore]
	public View(object instance) : base(instance, true) {
	}
	public   ViewConfig Config {
		get  {
			return InvokePropertyGetInstance<ViewConfig>("Config");		
		}
	}
	public   bool Editmode {
		get  {
			return InvokePropertyGet<bool>("Editmode");		
		}
		set {
			InvokePropertySet(value, "Editmode");
		}
	}
	public   bool FilterActive {
		get  {
			return InvokePropertyGet<bool>("FilterActive");		
		}
	}
	public   long FilterRecCount {
		get  {
			return InvokePropertyGet<long>("FilterRecCount");		
		}
	}
	public   string Name {
		get  {
			return InvokePropertyGet<string>("Name");		
		}
	}
	public   string Alias {
		get  {
			return InvokePropertyGet<string>("Alias");		
		}
	}
	public   long RecCount {
		get  {
			return InvokePropertyGet<long>("RecCount");		
		}
	}
	public   bool RowGUIDFilterActive {
		get  {
			return InvokePropertyGet<bool>("RowGUIDFilterActive");		
		}
	}
	public   string TagID {
		get  {
			return InvokePropertyGet<string>("TagID");		
		}
		set {
			InvokePropertySet(value, "TagID");
		}
	}
	public   int ViewMode {
		get  {
			return InvokePropertyGet<int>("ViewMode");		
		}
		set {
			InvokePropertySet(value, "ViewMode");
		}
	}
	/// <summary>
	/// CurrentRecordSet, CurrentRecordSetIterable and CurrentRecordSetCopy each invoke a different
	/// member name; none of them is built from another in this class.
	/// </summary>
	public   RecordSet CurrentRecordSet {
		get  {
			return InvokeFunctionNoParamGetInstance<RecordSet>("CurrentRecordSet");
		}
	}
	public   RecordSet CurrentRecordSetIterable {
		get  {
			return InvokeFunctionNoParamGetInstance<RecordSet>("CurrentRecordSetIterable");
		}
	}
	/// <summary>
	/// GuardMethod is called with version 13.0 and the member name before the record is fetched.
	/// </summary>
	public   Record CurrentRecord {
		get  {
			InternalVersion.GuardMethod(13, 0, "CurrentRecord");
			return InvokeFunctionNoParamGetInstance<Record>("CurrentRecord");
		}
	}
	public   bool Activate() {
		return InvokeFunctionNoParam<bool>("Activate");
	}
	public   void Close() {
		InvokeActionNoParam("Close");
	}
	public   InputForm CurrentInputForm(long mode) {
		return InvokeFunctionGetInstance<InputForm>(new object[] { mode }, "CurrentInputForm");
	}
	public   RecordSet CurrentRecordSetCopy() {
		return InvokeFunctionNoParamGetInstance<RecordSet>("CurrentRecordSetCopy");
	}
	[Obsolete("Diese Methode ist aus Kompatibilitätsgründen enthalten, siehe die Methode CurrentRecordSetCopy für den empfohlenen Weg")]
	public   RecordSet CurrentRecordSetCopy(int cursorMode) {
		// Below version 12.0, cursorMode is dropped and the parameterless call is made; from 12.0
		// on, it is the only argument. On an 11.x version, for example, CurrentRecordSetCopy(2)
		// behaves exactly like CurrentRecordSetCopy().
		if (InternalVersion.IsLowerThan(12, 0))
			return InvokeFunctionNoParamGetInstance<RecordSet>("CurrentRecordSetCopy");
		else
			return InvokeFunctionGetInstance<RecordSet>(new object[] { cursorMode }, "CurrentRecordSetCopy");
	}
	/// <summary>
	/// This overload uses the same version branch as the int overload but takes cursorMode as a
	/// string, and it carries no Obsolete attribute.
	/// </summary>
	public   RecordSet CurrentRecordSetCopy(string cursorMode) {
		if (InternalVersion.IsLowerThan(12, 0))
			return InvokeFunctionNoParamGetInstance<RecordSet>("CurrentRecordSetCopy");
		else
			return InvokeFunctionGetInstance<RecordSet>(new object[] { cursorMode }, "CurrentRecordSetCopy");
	}
	public   void EditMailTemplate(string template) {
		InvokeAction(new object[] { template }, "EditMailTemplate");
	}
	public   void EditReportTemplate(string template) {
		InvokeAction(new object[] { template }, "EditReportTemplate");
	}
	/// <summary>
	/// Hidden from SDK exposure and editor listings, yet still public and callable from C#.
	/// </summary>
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   bool FreezeListView(bool mode) {
		return InvokeFunction<bool>(new object[] { mode }, "FreezeListView");
	}
	/// <summary>
	/// menuId and synchron are sent in that order, and the bool result of the wrapped call is
	/// returned.
	/// </summary>
	public   bool InvokeMenu(long menuId, bool synchron) {
		return InvokeFunction<bool>(new object[] { menuId, synchron }, "InvokeMenu");
	}
	public   bool StartEditNew() {
		return InvokeFunctionNoParam<bool>("StartEditNew");
	}
	public   bool Update() {
		return InvokeFunctionNoParam<bool>("Update");
	}
	/// <summary>
	/// The ten SetViewModeToMap overloads each add one trailing argument, from addressBlockId
	/// through transparencyTo, and forward only the arguments given. No defaults are filled in
	/// here, so the wrapped object receives arrays of one to ten items.
	/// </summary>
	public   void SetViewModeToMap(long mode) {
		InvokeAction(new object[] { mode }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId) {
		InvokeAction(new object[] { mode, addressBlockId }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary) {
		InvokeAction(new object[] { mode, addressBlockId, boundary }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold, int aggregation) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold, aggregation }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold, int aggregation, long colorFrom) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold, aggregation, colorFrom }, "SetViewModeToMap");
	}
	/// <summary>
	/// The transparency values are uint while the colours are long; each is boxed into the object
	/// array with its declared type.
	/// </summary>
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold, int aggregation, long colorFrom, uint transparencyFrom) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold, aggregation, colorFrom, transparencyFrom }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold, int aggregation, long colorFrom, uint transparencyFrom, long colorTo) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold, aggregation, colorFrom, transparencyFrom, colorTo }, "SetViewModeToMap");
	}
	public   void SetViewModeToMap(long mode, string addressBlockId, int boundary, string field, long threshold, int aggregation, long colorFrom, uint transparencyFrom, long colorTo, uint transparencyTo) {
		InvokeAction(new object[] { mode, addressBlockId, boundary, field, threshold, aggregation, colorFrom, transparencyFrom, colorTo, transparencyTo }, "SetViewModeToMap");
	}
}
