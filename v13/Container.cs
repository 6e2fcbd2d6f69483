using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

/// <summary>
/// A container of an input form, as <see cref="ListContainers.ItemByName"/> finds it.
/// </summary>
[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class Container : COMInstanceObject {
	[SDKIgnore]
	public Container(object instance) : base(instance, true) {
	}
	public string Name {
		get {
			return InvokePropertyGet<string>("Name");
		}
	}
}
