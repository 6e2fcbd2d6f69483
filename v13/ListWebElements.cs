using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>With the ListWebElements object you search the webelements which are created for the project's web application until now.</summary>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class ListWebElements : COMInstanceObject {

		[SDKIgnore]
		public ListWebElements(object instance) : base(instance) { }
		
		/// <param name="webElementId">web element name</param>
		public WebElement ItemByName(string webElementId) {
			return InvokeFunctionGetInstance<WebElement>(webElementId);
		}

	}
}
