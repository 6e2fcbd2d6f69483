using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>Represents OLE error information.</summary>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class OLEError : COMInstanceObject {

		[SDKIgnore]
		public OLEError(object instance) : base(instance) { }

		/// <summary>Returns the OLE error number.</summary>
		public long ErrorCode {
			get {
				return InvokePropertyGet<long>();
			}
		}

		/// <summary>Returns additional details of the OLE error, if available.</summary>
		/// <remarks>This information is also returned in <see cref="OLEError.ErrorText">OLEError.ErrorText</see>.</remarks>
		public string ErrorAppendix {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns detailed information of the OLE error.</summary>
		/// <remarks>This property can take various values in accordance with the error number of the OLE error.</remarks>
		public string ErrorText {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns the native OLE error number.</summary>
		public long NativeErrorCode {
			get {
				return InvokePropertyGet<long>();
			}
		}

	}
}
