/*
 * Wraps an object and exposes only its ID, a read-only string fetched by name through
 * InvokePropertyGet on each access.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
namespace dravoBex.SDK.WindowsClient.v13;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class WebElement : COMInstanceObject {
	[SDKIgnore]
	public WebElement(object instance) : base(instance, true) {
	}
	public   string ID {
		get  {
			return InvokePropertyGet<string>("ID");		
		}
	}
}
