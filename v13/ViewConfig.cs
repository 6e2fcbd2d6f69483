/*
 * Exposes a view's configuration: table name and type, primary-key and row-id field names, address
 * and relation lists, sort orders, and metadata for each field looked up by index or name. The
 * field queries forward a long index or a name as the single argument. CreateRecordSet builds
 * record sets, and its cursorMode overloads choose their argument list by InternalVersion. A few
 * members call GuardMethod with a minimum version before forwarding.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class ViewConfig : COMInstanceObject {
	[SDKIgnore]
	public ViewConfig(object instance) : base(instance, true) {
	}
	public   ListAddressInfos AddressInfos {
		get  {
			return InvokePropertyGetInstance<ListAddressInfos>("AddressInfos");		
		}
	}
	public   string DBTableName {
		get  {
			return InvokePropertyGet<string>("DBTableName");		
		}
	}
	public   long DBTableType {
		get  {
			return InvokePropertyGet<long>("DBTableType");		
		}
	}
	public   string FamilyName {
		get  {
			return InvokePropertyGet<string>("FamilyName");		
		}
	}
	public   long FldCount {
		get  {
			return InvokePropertyGet<long>("FldCount");		
		}
	}
	public   string Name {
		get  {
			return InvokePropertyGet<string>("Name");		
		}
	}
	public   string Alias {
		get  {
			// Checked against version 13.0 before the read, while the Name property above has no
			// guard.
			InternalVersion.GuardMethod(13, 0, "Alias");
			return InvokePropertyGet<string>("Alias");		
		}
	}
	public   string PrimaryKeyFldName {
		get  {
			return InvokePropertyGet<string>("PrimaryKeyFldName");		
		}
	}
	public   ListRelations Relations {
		get  {
			return InvokePropertyGetInstance<ListRelations>("Relations");		
		}
	}
	public   long SortOrderCount {
		get  {
			return InvokePropertyGet<long>("SortOrderCount");		
		}
	}
	public   string DupeCheckCriteria {
		get  {
			return InvokePropertyGet<string>("DupeCheckCriteria");		
		}
	}
	public   bool SupportsRecycleBin {
		get  {
			return InvokePropertyGet<bool>("SupportsRecycleBin");		
		}
	}
	public   string RowIDFldName {
		get  {
			return InvokePropertyGet<string>("RowIDFldName");		
		}
	}
	/// <summary>
	/// fieldName is the only argument, and the result comes back as a ListCodeDefinitions wrapper.
	/// </summary>
	public   ListCodeDefinitions CodeDefinitions(string fieldName) {
		return InvokeFunctionGetInstance<ListCodeDefinitions>(new object[] { fieldName }, "CodeDefinitions");
	}
	/// <summary>
	/// The parameterless and single-string overloads forward directly; only the overloads that take
	/// cursorMode branch on version.
	/// </summary>
	public   RecordSet CreateRecordSet() {
		return InvokeFunctionNoParamGetInstance<RecordSet>("CreateRecordSet");
	}
	public   RecordSet CreateRecordSet(string initialOptions) {
		return InvokeFunctionGetInstance<RecordSet>(new object[] { initialOptions }, "CreateRecordSet");
	}
	[Obsolete("Diese Methode ist aus Kompatibilitätsgründen enthalten, siehe die Methode CreateRecordSet für den empfohlenen Weg")]
	public   RecordSet CreateRecordSet(string initialOptions, int cursorMode) {
		// Below version 12.0, cursorMode is dropped. For example, CreateRecordSet(opts, 1) sends
		// one argument on 11.x and two arguments on 12.0 or later.
		if (InternalVersion.IsLowerThan(12, 0))
			return InvokeFunctionGetInstance<RecordSet>(new object[] { initialOptions }, "CreateRecordSet");
		else
			return InvokeFunctionGetInstance<RecordSet>(new object[] { initialOptions, cursorMode }, "CreateRecordSet");
	}
	public   RecordSet CreateRecordSet(string initialOptions, string cursorMode) {
		if (InternalVersion.IsLowerThan(12, 0))
			return InvokeFunctionGetInstance<RecordSet>(new object[] { initialOptions }, "CreateRecordSet");
		else
			return InvokeFunctionGetInstance<RecordSet>(new object[] { initialOptions, cursorMode }, "CreateRecordSet");
	}
	public   string FldAlias(long index) {
		return InvokeFunction<string>(new object[] { index }, "FldAlias");
	}
	public   string FldAliasByName(string name) {
		return InvokeFunction<string>(new object[] { name }, "FldAliasByName");
	}
	public   bool FldCaseSensitive(long index) {
		// FldCaseSensitive and FldIndex are checked against version 12.0 before the call; the
		// other Fld methods here have no guard.
		InternalVersion.GuardMethod(12, 0, "FldCaseSensitive");
		return InvokeFunction<bool>(new object[] { index }, "FldCaseSensitive");
	}
	public   long FldDec(long index) {
		return InvokeFunction<long>(new object[] { index }, "FldDec");
	}
	public   bool FldExists(string name) {
		return InvokeFunction<bool>(new object[] { name }, "FldExists");
	}
	public   bool FldGDPRActive(long index) {
		return InvokeFunction<bool>(new object[] { index }, "FldGDPRActive");
	}
	public   long FldIndex(string fieldName) {
		InternalVersion.GuardMethod(12, 0, "FldIndex");
		return InvokeFunction<long>(new object[] { fieldName }, "FldIndex");
	}
	public   string FldName(long index) {
		return InvokeFunction<string>(new object[] { index }, "FldName");
	}
	public   long FldLen(long index) {
		return InvokeFunction<long>(new object[] { index }, "FldLen");
	}
	public   bool FldReadOnly(long index) {
		return InvokeFunction<bool>(new object[] { index }, "FldReadOnly");
	}
	public   long FldType(long index) {
		return InvokeFunction<long>(new object[] { index }, "FldType");
	}
	public   long FldTypePhys(long index) {
		return InvokeFunction<long>(new object[] { index }, "FldTypePhys");
	}
	/// <summary>
	/// FldTypePhys returns a long, but this method invokes a separate member and returns a string.
	/// </summary>
	public   string FldTypePhysNative(long index) {
		return InvokeFunction<string>(new object[] { index }, "FldTypePhysNative");
	}
	public   string SortOrderName(long index) {
		return InvokeFunction<string>(new object[] { index }, "SortOrderName");
	}
}
