/*
 * Wraps a user object and exposes its profile fields and permission checks. Every property is
 * read-only, and each read goes through InvokePropertyGet by name, so nothing is cached here.
 * Several members combine SDKIgnore with Browsable(false) and EditorBrowsable(Never), which hides
 * them from property grids and IntelliSense but leaves them public to C# callers. The permission
 * methods pass rights, view names and field names as argument arrays and return the wrapped
 * object's bool result.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System.ComponentModel;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class User : COMInstanceObject {
	[SDKIgnore]
	public User(object instance) : base(instance, true) {
	}
	/// <summary>
	/// Hidden member: the three attributes keep it out of SDK exposure and out of designer and
	/// editor listings, but C# code can still call it.
	/// </summary>
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string AbsenceState {
		get  {
			return InvokePropertyGet<string>("AbsenceState");		
		}
	}
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string Assistant {
		get  {
			return InvokePropertyGet<string>("Assistant");		
		}
	}
	public   string Department {
		get  {
			return InvokePropertyGet<string>("Department");		
		}
	}
	public   string Email {
		get  {
			return InvokePropertyGet<string>("Email");		
		}
	}
	public   string Email2 {
		get  {
			return InvokePropertyGet<string>("Email2");		
		}
	}
	public   string Fax {
		get  {
			return InvokePropertyGet<string>("Fax");		
		}
	}
	public   string FirstName {
		get  {
			return InvokePropertyGet<string>("FirstName");		
		}
	}
	public   string GroupNames {
		get  {
			return InvokePropertyGet<string>("GroupNames");		
		}
	}
	public   bool IsLightUser {
		get  {
			return InvokePropertyGet<bool>("IsLightUser");		
		}
	}
	public   bool IsLoggedIn {
		get  {
			return InvokePropertyGet<bool>("IsLoggedIn");		
		}
	}
	public   string LastName {
		get  {
			return InvokePropertyGet<string>("LastName");		
		}
	}
	public   string LoginName {
		get  {
			return InvokePropertyGet<string>("LoginName");		
		}
	}
	public   string Mobile {
		get  {
			return InvokePropertyGet<string>("Mobile");		
		}
	}
	public   string Mobile2 {
		get  {
			return InvokePropertyGet<string>("Mobile2");		
		}
	}
	public   string Phone {
		get  {
			return InvokePropertyGet<string>("Phone");		
		}
	}
	public   string Phone2 {
		get  {
			return InvokePropertyGet<string>("Phone2");		
		}
	}
	public   string Picture {
		get  {
			return InvokePropertyGet<string>("Picture");		
		}
	}
	public   string Position {
		get  {
			return InvokePropertyGet<string>("Position");		
		}
	}
	public   string ShortName {
		get  {
			return InvokePropertyGet<string>("ShortName");		
		}
	}
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string TimeZone {
		get  {
			return InvokePropertyGet<string>("TimeZone");		
		}
	}
	public   string Signature {
		get  {
			return InvokePropertyGet<string>("Signature");		
		}
	}
	public   string Title {
		get  {
			return InvokePropertyGet<string>("Title");		
		}
	}
	public   string UserDefined1 {
		get  {
			return InvokePropertyGet<string>("UserDefined1");		
		}
	}
	public   string UserDefined2 {
		get  {
			return InvokePropertyGet<string>("UserDefined2");		
		}
	}
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string UserDefined3 {
		get  {
			return InvokePropertyGet<string>("UserDefined3");		
		}
	}
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string UserDefined4 {
		get  {
			return InvokePropertyGet<string>("UserDefined4");		
		}
	}
	[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public   string UserDefined5 {
		get  {
			return InvokePropertyGet<string>("UserDefined5");		
		}
	}
	/// <summary>
	/// This reads a different member from HasAdministratorRights below; neither value is derived
	/// from the other in this class.
	/// </summary>
	public   bool IsTheAdministrator {
		get  {
			return InvokePropertyGet<bool>("IsTheAdministrator");		
		}
	}
	public   bool HasAdministratorRights {
		get  {
			return InvokePropertyGet<bool>("HasAdministratorRights");		
		}
	}
	public   string ID {
		get  {
			return InvokePropertyGet<string>("ID");		
		}
	}
	/// <summary>
	/// right is an int forwarded as-is. The general and project checks differ only in the member
	/// name they invoke.
	/// </summary>
	public   bool IsEffectiveGeneralRightGranted(int right) {
		return InvokeFunction<bool>(new object[] { right }, "IsEffectiveGeneralRightGranted");
	}
	public   bool IsEffectiveProjectRightGranted(int right) {
		return InvokeFunction<bool>(new object[] { right }, "IsEffectiveProjectRightGranted");
	}
	/// <summary>
	/// The argument order is right, then viewName; swapping them would put the wrong type in each
	/// slot of the array.
	/// </summary>
	public   bool IsEffectiveViewRightGranted(int right, string viewName) {
		return InvokeFunction<bool>(new object[] { right, viewName }, "IsEffectiveViewRightGranted");
	}
	/// <summary>
	/// The read and write field checks both send the view name first and the field name second.
	/// </summary>
	public   bool IsEffectiveFieldReadRightGranted(string viewName, string fieldName) {
		return InvokeFunction<bool>(new object[] { viewName, fieldName }, "IsEffectiveFieldReadRightGranted");
	}
	public   bool IsEffectiveFieldWriteRightGranted(string viewName, string fieldName) {
		return InvokeFunction<bool>(new object[] { viewName, fieldName }, "IsEffectiveFieldWriteRightGranted");
	}
	/// <summary>
	/// The three record-set methods each send viewName as the only argument, differ only in the
	/// member name invoked, and return the result as bool through InvokeFunction&lt;bool&gt;.
	/// </summary>
	public   bool GetEffectiveRecordSetRightWhereStmnt4View(string viewName) {
		return InvokeFunction<bool>(new object[] { viewName }, "GetEffectiveRecordSetRightWhereStmnt4View");
	}
	public   bool GetEffectiveRecordSetRightSelectStmnt4Edit(string viewName) {
		return InvokeFunction<bool>(new object[] { viewName }, "GetEffectiveRecordSetRightSelectStmnt4Edit");
	}
	public   bool GetEffectiveRecordSetRightSelectStmnt4Delete(string viewName) {
		return InvokeFunction<bool>(new object[] { viewName }, "GetEffectiveRecordSetRightSelectStmnt4Delete");
	}
}
