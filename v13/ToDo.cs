/*
 * Exposes a task record as typed properties and calls, forwarding every read, write and method
 * call by member name to the base-class helpers, so this class holds no values of its own. Dates
 * are typed as object and converted through DateTimeHelper in both directions. Attendees,
 * Categories, Links and the recurrence pattern are returned as wrapper instances rather than plain
 * values. Setters send each change as soon as they run; nothing here batches them, and Save and
 * Remove are separate calls that return the wrapped object's bool result.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class ToDo : COMInstanceObject {
	/// <summary>
	/// Excluded from the scripting surface by SDKIgnore; the base receives the wrapped instance
	/// together with a true flag whose meaning is defined by the base class.
	/// </summary>
	[SDKIgnore]
	public ToDo(object instance) : base(instance, true) {
	}
	public   string ActionData {
		get  {
			// The string passed to each helper must match the wrapped object's member name
			// exactly, so renaming the C# property does not change which member is reached.
			return InvokePropertyGet<string>("ActionData");		
		}
		set {
			InvokePropertySet(value, "ActionData");
		}
	}
	public   string ActionID {
		get  {
			return InvokePropertyGet<string>("ActionID");		
		}
		set {
			InvokePropertySet(value, "ActionID");
		}
	}
	public   long ActionType {
		get  {
			return InvokePropertyGet<long>("ActionType");		
		}
		set {
			InvokePropertySet(value, "ActionType");
		}
	}
	/// <summary>
	/// There is only a getter, and it returns a wrapper typed as Attendees from
	/// InvokePropertyGetInstance instead of a plain value.
	/// </summary>
	public   Attendees Attendees {
		get  {
			return InvokePropertyGetInstance<Attendees>("Attendees");		
		}
	}
	public   string Body {
		get  {
			return InvokePropertyGet<string>("Body");		
		}
		set {
			InvokePropertySet(value, "Body");
		}
	}
	public   string BodyPlain {
		get  {
			return InvokePropertyGet<string>("BodyPlain");		
		}
		set {
			InvokePropertySet(value, "BodyPlain");
		}
	}
	public   Categories Categories {
		get  {
			return InvokePropertyGetInstance<Categories>("Categories");		
		}
	}
	/// <summary>
	/// Declared as object so the scripting layer can pass and receive its own date form, while
	/// SDKPropertyType records DateTime as the real type. Reads convert the helper's DateTime with
	/// ToJsDate, and writes convert the incoming value with FromJsDate before it is set.
	/// </summary>
	[SDKPropertyType(typeof(DateTime))] public   object ChangeDate {
		get {
			return DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>("ChangeDate"));
		}
		set  {
			InvokePropertySet(DateTimeHelper.FromJsDate(value), "ChangeDate");	

		}
	}
	public   string ChangeUser {
		get  {
			return InvokePropertyGet<string>("ChangeUser");		
		}
		set {
			InvokePropertySet(value, "ChangeUser");
		}
	}
	public   string Contact {
		get  {
			return InvokePropertyGet<string>("Contact");		
		}
		set {
			InvokePropertySet(value, "Contact");
		}
	}
	/// <summary>
	/// Uses the same two-way date conversion as ChangeDate.
	/// </summary>
	[SDKPropertyType(typeof(DateTime))] public   object CreationDate {
		get {
			return DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>("CreationDate"));
		}
		set  {
			InvokePropertySet(DateTimeHelper.FromJsDate(value), "CreationDate");	

		}
	}
	public   string CreationUser {
		get  {
			return InvokePropertyGet<string>("CreationUser");		
		}
		set {
			InvokePropertySet(value, "CreationUser");
		}
	}
	/// <summary>
	/// Uses the same two-way date conversion as ChangeDate; Start below follows it too.
	/// </summary>
	[SDKPropertyType(typeof(DateTime))] public   object End {
		get {
			return DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>("End"));
		}
		set  {
			InvokePropertySet(DateTimeHelper.FromJsDate(value), "End");	

		}
	}
	public   string ExtUserData1 {
		get  {
			return InvokePropertyGet<string>("ExtUserData1");		
		}
		set {
			InvokePropertySet(value, "ExtUserData1");
		}
	}
	public   string ExtUserData2 {
		get  {
			return InvokePropertyGet<string>("ExtUserData2");		
		}
		set {
			InvokePropertySet(value, "ExtUserData2");
		}
	}
	public   string HostDatabase {
		get  {
			return InvokePropertyGet<string>("HostDatabase");		
		}
		set {
			InvokePropertySet(value, "HostDatabase");
		}
	}
	public   string HostID {
		get  {
			return InvokePropertyGet<string>("HostID");		
		}
		set {
			InvokePropertySet(value, "HostID");
		}
	}
	public   string HostRecordID {
		get  {
			return InvokePropertyGet<string>("HostRecordID");		
		}
		set {
			InvokePropertySet(value, "HostRecordID");
		}
	}
	public   long Importance {
		get  {
			return InvokePropertyGet<long>("Importance");		
		}
		set {
			InvokePropertySet(value, "Importance");
		}
	}
	public   Links Links {
		get  {
			return InvokePropertyGetInstance<Links>("Links");		
		}
	}
	public   long PercentComplete {
		get  {
			return InvokePropertyGet<long>("PercentComplete");		
		}
		set {
			InvokePropertySet(value, "PercentComplete");
		}
	}
	public   bool Private {
		get  {
			return InvokePropertyGet<bool>("Private");		
		}
		set {
			InvokePropertySet(value, "Private");
		}
	}
	public   bool Reminder {
		get  {
			return InvokePropertyGet<bool>("Reminder");		
		}
		set {
			InvokePropertySet(value, "Reminder");
		}
	}
	public   long ReminderMinutesBeforeStart {
		get  {
			return InvokePropertyGet<long>("ReminderMinutesBeforeStart");		
		}
		set {
			InvokePropertySet(value, "ReminderMinutesBeforeStart");
		}
	}
	[SDKPropertyType(typeof(DateTime))] public   object Start {
		get {
			return DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>("Start"));
		}
		set  {
			InvokePropertySet(DateTimeHelper.FromJsDate(value), "Start");	

		}
	}
	public   string Subject {
		get  {
			return InvokePropertyGet<string>("Subject");		
		}
		set {
			InvokePropertySet(value, "Subject");
		}
	}
	/// <summary>
	/// There is no setter, so TimeStamp can only be read through this wrapper.
	/// </summary>
	public   string TimeStamp {
		get  {
			return InvokePropertyGet<string>("TimeStamp");		
		}
	}
	public   string UniqueID {
		get  {
			return InvokePropertyGet<string>("UniqueID");		
		}
		set {
			InvokePropertySet(value, "UniqueID");
		}
	}
	public   string User {
		get  {
			return InvokePropertyGet<string>("User");		
		}
		set {
			InvokePropertySet(value, "User");
		}
	}
	/// <summary>
	/// This overload uses the no-parameter helper, while the overload below packs wait into an
	/// object array; both invoke the same member name.
	/// </summary>
	public   bool Display() {
		return InvokeFunctionNoParam<bool>("Display");
	}
	public   bool Display(bool wait) {
		return InvokeFunction<bool>(new object[] { wait }, "Display");
	}
	/// <summary>
	/// No arguments are passed, and the result comes back as a RecurrencePattern wrapper instance.
	/// </summary>
	public   RecurrencePattern GetRecurrencePattern() {
		return InvokeFunctionNoParamGetInstance<RecurrencePattern>("GetRecurrencePattern");
	}
	/// <summary>
	/// savePath is forwarded unchanged as the only argument, and the bool result comes from the
	/// wrapped call.
	/// </summary>
	public   bool ExportAsICal(string savePath) {
		return InvokeFunction<bool>(new object[] { savePath }, "ExportAsICal");
	}
	public   bool Remove() {
		return InvokeFunctionNoParam<bool>("Remove");
	}
	public   bool Save() {
		return InvokeFunctionNoParam<bool>("Save");
	}
}
