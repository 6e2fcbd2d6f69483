/*
 * Exposes the SQL shell's last error object to scripts through its base class.
 */
using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.v13;

namespace dravoBex.SDK.WindowsClient.v12.SqlShell
{
	[SDKClass()]
	public class LastError : OLEError
	{
		[SDKIgnore()]
		public LastError(object instance) : base(instance)
		{
		}
	}
}
