/*
 * Exposes a task collection as count, lookup, add, remove and filter calls forwarded by name to
 * the wrapped object, and supports foreach in C# by walking positions through Item.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class ToDos : COMInstanceObject, IEnumerable<ToDo> {
	[SDKIgnore]
	public ToDos(object instance) : base(instance, true) {
	}
	public   long Count {
		get  {
			return InvokePropertyGet<long>("Count");		
		}
	}
	public   ToDo Add() {
		return InvokeFunctionNoParamGetInstance<ToDo>("Add");
	}
	public   ToDo Item(long index) {
		return InvokeFunctionGetInstance<ToDo>(new object[] { index }, "Item");
	}
	public   ToDo ItemByUniqueID(string uniqueId) {
		return InvokeFunctionGetInstance<ToDo>(new object[] { uniqueId }, "ItemByUniqueID");
	}
	public   bool Remove(long index) {
		return InvokeFunction<bool>(new object[] { index }, "Remove");
	}
	public   bool RemoveAll() {
		return InvokeFunctionNoParam<bool>("RemoveAll");
	}
	/// <summary>
	/// The four arguments are forwarded as one array in this order, and each keeps its declared
	/// type.
	/// </summary>
	public   bool SetFilter(long filterType, string hostDatabase, string hostRecordId, string userName) {
		return InvokeFunction<bool>(new object[] { filterType, hostDatabase, hostRecordId, userName }, "SetFilter");
	}

	/// <summary>
	/// Positions run from 1 to Count inclusive, so Item is addressed 1-based. Count is read once,
	/// when the first MoveNext runs: Count 3 yields Item(1), Item(2) and Item(3), and Count 0
	/// yields nothing.
	/// </summary>
	public IEnumerator<ToDo> GetEnumerator() {
		for (long position = 1, count = this.Count; position <= count; position++)
			yield return this.Item(position);
	}


	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}
}
