/*
 * Exposes a company's contact details read from the wrapped COM object. Each getter asks that
 * object again, with no caching. UserDefined returns the company's user-defined items wrapped in
 * their own SDK type.
 */
using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>Information about the company managing the project.</summary>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class CompanyInfo : COMInstanceObject {

		[SDKIgnore]
		public CompanyInfo(object instance) : base(instance) { }

		public string Name {
			get {
				// No member name is passed, unlike the named calls in Attendees. Choosing which
				// property to read is left to the base helper, and the same form recurs in each
				// string getter below.
				return InvokePropertyGet<string>();
			}
		}

		public string Street {
			get {
				return InvokePropertyGet<string>();
			}
		}

		public string ZIP {
			get {
				return InvokePropertyGet<string>();
			}
		}

		public string City {
			get {
				return InvokePropertyGet<string>();
			}
		}

		public string Country {
			get {
				return InvokePropertyGet<string>();
			}
		}

		public string Phone {
			get {
				return InvokePropertyGet<string>();
			}
		}

		public string EMail {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>The company's user-defined items.</summary>
		public ListCompanyInfoUserDefined UserDefined {
			get {
				// Returns the result wrapped as an SDK object instead of a plain value.
				return InvokePropertyGetInstance<ListCompanyInfoUserDefined>();
			}
		}
	}
}
