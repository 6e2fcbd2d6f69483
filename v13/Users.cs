/*
 * Exposes the user list as a count, group names, the current user, and lookups by position or
 * name, and supports foreach in C# by calling Item for positions 1 through Count.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class Users : COMInstanceObject, IEnumerable<User> {
	[SDKIgnore]
	public Users(object instance) : base(instance, true) {
	}
	public   long Count {
		get  {
			return InvokePropertyGet<long>("Count");		
		}
	}
	public   string GroupNames {
		get  {
			return InvokePropertyGet<string>("GroupNames");		
		}
	}
	/// <summary>
	/// Although declared as a property, each read runs the function-call helper and returns a User
	/// wrapper.
	/// </summary>
	public   User CurrentUser {
		get  {
			return InvokeFunctionNoParamGetInstance<User>("CurrentUser");
		}
	}
	public   User Item(long index) {
		return InvokeFunctionGetInstance<User>(new object[] { index }, "Item");
	}
	public   User ItemByName(string userName) {
		return InvokeFunctionGetInstance<User>(new object[] { userName }, "ItemByName");
	}

	/// <summary>
	/// Count is captured once, at the first MoveNext: Count 2 yields Item(1) and Item(2), and users
	/// added during the loop are not reached.
	/// </summary>
	public IEnumerator<User> GetEnumerator() {
		for (long position = 1, count = this.Count; position <= count; position++)
			yield return this.Item(position);
	}


	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}
}
