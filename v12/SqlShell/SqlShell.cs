/*
 * Forwards script calls to the wrapped SQL shell by member name, returning its last error as a
 * wrapped object and each raw command's result as a long.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.COM;
using Cosmolink.Scripting.SDKCore.Enums;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;

namespace dravoBex.SDK.WindowsClient.v12.SqlShell
{
	[SDKClass(null, "sqlShell", SDKInitializationType.ByParent, SDKAvailability.Always, true, false, null, false, false)]
	public class SqlShell : COMInstanceObject
	{
		[SDKIgnore()]
		public SqlShell(object instance, COMInstanceStore comInstanceStore) : base(instance)
		{
			// The store is set during construction, so it is in place before any member below is
			// invoked.
			SetCOMInstanceStore(comInstanceStore);
		}
		private static readonly Serilog.ILogger log = Serilog.Log.ForContext<v12.SqlShell.SqlShell>();

		public LastError LastError
		{
			get
			{
				// Each read asks the shell again; nothing is cached here.
				return this.InvokePropertyGetInstance<LastError>("LastError");
			}
		}

		public long ExecuteCommandRaw(string sqlCommand)
		{
			return this.InvokeFunction<long>(new object[] { sqlCommand }, "ExecuteCommandRaw");
		}

		public long ExecuteCommandRaw(string sqlCommand, bool bXTRACERELFailureAsError)
		{
			// Uses the same member name as the one-argument overload; only the argument array
			// differs.
			return this.InvokeFunction<long>(new object[] { sqlCommand, bXTRACERELFailureAsError }, "ExecuteCommandRaw");
		}

	}
}
