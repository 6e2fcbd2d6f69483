/*
 * The answer of Project.CheckVATID: whether the VAT ID is valid, when it was checked (a JS date), and
 * the address the check office returned.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;

namespace dravoBex.SDK.WindowsClient.v13.Classes;

[SDKClass(availability: SDKAvailability.CS_And_JS, typeInitialization: SDKInitializationType.AutoCreateable)]
public class VATIDResult
{
	public bool Result { get; set; }

	[SDKPropertyType(typeof(DateTime))] public object DateTime { get; set; }

	public string ErrorCode { get; set; }

	public string Name { get; set; }

	public string City { get; set; }

	public string ZIP { get; set; }

	public string Street { get; set; }

	[SDKPropertyType(typeof(DateTime))] public object ValidFrom { get; set; }

	[SDKPropertyType(typeof(DateTime))] public object ValidTo { get; set; }

	public string ConnectionError { get; set; }

	public string ResponseStream { get; set; }
}
