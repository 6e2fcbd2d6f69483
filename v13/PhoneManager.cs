using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>The Phone Manager provides a user interface for the easy entry of telephone calls.</summary>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class PhoneManager : COMInstanceObject {

		[SDKIgnore]
		public PhoneManager(object instance) : base(instance) { }

		/// <summary>Returns the <see cref="CallList">call list</see> from the PhoneManager.</summary>
		public CallList CallList {
			get {
				return InvokePropertyGetInstance<CallList>();
			}
		}

		/// <summary>Displays the Phone Manager or sets the focus to the Phone Manager, if it is already open.</summary>
		/// <remarks><b>Example in .NET C#</b><code>CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1"); 
		/// cWin.Project.PhoneManager.Activate();</code></remarks>
		public void Activate() {
			InvokeActionNoParam();
		}

		/// <summary>Dials the passed telephone number.</summary>
		/// <remarks><b>Example in .NET C#</b><code>CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1"); 
		/// cWin.Project.PhoneManager.Dial("(089) xxxxxxx");</code></remarks>
		/// <param name="number">applicable telephone number</param>
		public void Dial(string number) {
			InvokeAction(number);
		}

		/// <summary>Invokes a <see cref="Menu">menu</see> in the Phone Manager. From the specified menu, the menu ID can be obtained in the Menu Designer.</summary>
		/// <remarks><para><c>InvokeMenu</c> provides access to the call list functions, as they are available in the CallWin PhoneManager GUI. In particular, the following menu IDs can be passed:</para>
		/// <list type="bullet">
		/// <item><term>1</term><description>Call phone number</description></item>
		/// <item><term>2</term><description>Displays the pre-assigned record</description></item>
		/// <item><term>3</term><description>Complete call</description></item>
		/// <item><term>5</term><description>(Re)allocate appointment to record</description></item>
		/// <item><term>7</term><description>Reallocate appointment</description></item>
		/// <item><term>8</term><description>Delete from the call list</description></item>
		/// <item><term>9</term><description>Phone Manager options</description></item>
		/// <item><term>10</term><description>Refresh Task List</description></item>
		/// <item><term>11</term><description>Save Task List</description></item>
		/// </list>
		/// <para><b>Example in .NET C#</b><code>CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1"); 
		/// cWin.Project.PhoneManager.InvokeMenu(21, false);</code></para></remarks>
		/// <param name="synchron">If <c>true</c>, the method waits for the called menu function end.</param>
		public bool InvokeMenu(long menuId, bool synchron) {
			return InvokeFunction<bool>(menuId, synchron);
		}

		/// <summary>Sends an SMS to the passed number. The text of the SMS is also passed.</summary>
		/// <remarks><b>Example in .NET C#</b><code>CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1"); 
		/// cWin.Project.PhoneManager.SendSMS("(0049) XXXXXXX ", "Dear Ms. Smith, no forget our appointment today!");</code></remarks>
		public void SendSMS(string number, string text) {
			InvokeAction(number, text);
		}

	}
}
