/*
 * Wraps a COM attendee list whose members are called by name. Enumerating reads Count once and
 * then fetches each name with Item by position. Nothing is fetched until enumeration starts,
 * because the enumerator is built with yield.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

/// <summary>
/// The attendees of a time manager item, each given by name.
/// </summary>
[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class Attendees : COMInstanceObject, IEnumerable<string> {
	[SDKIgnore]
	public Attendees(object instance) : base(instance, true) {
	}
	public   long Count {
		get  {
			return InvokePropertyGet<long>("Count");		
		}
	}
	public   bool Add(string name) {
		return InvokeFunction<bool>(new object[] { name }, "Add");
	}
	public   string Item(long index) {
		return InvokeFunction<string>(new object[] { index }, "Item");
	}
	public   bool Remove(long index) {
		return InvokeFunction<bool>(new object[] { index }, "Remove");
	}

	public IEnumerator<string> GetEnumerator() {
		// Positions run from 1 up to and including Count, so Item is used 1-based here. With Count
		// 3, it yields Item(1), Item(2) and Item(3), and with Count 0 it yields nothing. Count is
		// read only once, before the first name.
		for (long position = 1, count = this.Count; position <= count; position++)
			yield return this.Item(position);
	}

	/// <summary>
	/// The non-generic enumerator hands off to the generic one, so both walk the same way.
	/// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}
}
