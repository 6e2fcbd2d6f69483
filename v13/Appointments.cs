using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
namespace dravoBex.SDK.WindowsClient.v13;

/// <summary>
/// The time manager's appointments: the same collection as <see cref="ToDos"/>, its items are <see cref="ToDo"/> objects.
/// </summary>
[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class Appointments : ToDos {
	[SDKIgnore]
	public Appointments(object instance) : base(instance) {
	}
}
