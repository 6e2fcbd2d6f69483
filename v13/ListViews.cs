using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System.Collections.Generic;
using System.Collections;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>Represents a collection of all list views. The class manages the collection of View objects.</summary>
	/// <remarks>
	/// <para>A View represents an open window that displays database information in a list format.</para>
	/// <para>
	/// To get the active view, you can also use the<see cref="ListViews.ActiveView"> ListViews.ActiveView</see>property.
	/// </para>
	/// </remarks>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class ListViews : COMInstanceObject, IEnumerable<View> {

		[SDKIgnore]
		public ListViews(object instance) : base(instance) { }

		/// <summary>Returns the number of <see cref="View">views</see> currently open in the project.</summary>
		/// <remarks>With this property, you can verify, for example, whether there are any open views with a LOOP control structure when you create a script.</remarks>
		public int Count {
			get {
				return InvokePropertyGet<int>();
			}

		}

		/// <summary>Returns the active <see cref="View">view</see>.</summary>
		public View ActiveView {
			get {
				return InvokePropertyGetInstance<View>();
			}
		}

		/// <summary>Closes the active <see cref="View">view</see>.</summary>
		/// <remarks>
		/// <para>
		/// Use the CloseActiveView method to close the active view from a script. In a form script, you generally have to use the <see cref="View.Close">View.Close</see> method instead,
		/// since the ActiveView is the view from which the script was last executed.
		/// </para>
		/// <para>
		/// If the user accepts the option "Create a source reference view to be used for associated records", several records of the same type are stored in the view type.
		/// </para>
		/// <para>
		/// <b>Example in .NET C#</b>
		/// </para>
		/// <code>
		/// using System.Runtime.InteropServices;
		/// </code>
		/// <code>
		/// CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1");
		/// if (cWin.Project.ActiveViews.CloseActiveView()) 
		///		MessageBox.Show("Active view closed.");
		/// else
		///		MessageBox.Show("Active view could not be closed.");
		/// </code>
		/// </remarks>
		public bool CloseActiveView() {
			return InvokeFunctionNoParam<bool>();
		}

		/// <summary>Closes a passed <see cref="View">view</see>.</summary>
		/// <remarks>
		/// <para>Use the CloseActiveView method to close the active view from a script. In a form script, you generally have to use the <see cref="View.Close">View.Close</see> method instead, since the ActiveView is the view from which the script was last executed.</para>
		/// <para>If the user accepts the option "Create a sources reference view to be used for associated records", several records of the same type are stored in the type of view.</para>
		/// <para><b>Example in .NET C#</b></para>
		/// <code>
		/// using System.Runtime.InteropServices;
		/// </code>
		/// <code>
		/// CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.1");
		/// </code>
		/// </remarks>
		public bool CloseView(long index) {
			return InvokeFunction<bool>(index);
		}

		/// <summary>Returns a pointer to a passed <see cref="View">view</see> via its position in the collection of open views. 1is the first view in the collection.</summary>
		/// <remarks>The index value starts at 1 for the first view in the collection.</remarks>
		public View Item(long index) {
			return InvokeFunctionGetInstance<View>(index);
		}

		/// <summary>Returns a pointer to an open <see cref="View">view</see> via its name.</summary>
		/// <remarks><para>View names refer to names you can assign to views when you are editing them in Layout Editor.</para>
		/// <para>To assign or edit a name for a view, you have to select the <xref href="AttributesProperties">Attributes / Properties</xref> command from the context menu of the view in the Layout Editor or click the Properties button in the view.
		/// <img data-htmlstyle="margin: 1px; position: absolute; border: 0px; top: 0px; left: 0px; width: 744px; height: 50px;" src="../fullres/SDK_Win1.jpg" onmouseout="document.getElementById('img1175').style.display='none';" onmouseover="document.getElementById('img1175').style.display='block';"></img><img id="img1175" style="display: none;" data-htmlstyle="position: absolute; top: 294px; left: 7px; border: 0px; display: none;" src="../orgimg/t_a_twincl.png"></img></para>
		/// <para>You can either enter a name for the view in the Name field at the bottom of the first <xref href="AttributesProperties">Attributes / Properties</xref> page or in the "Attributes" tab.</para>
		/// <para><b>Example in .NET C#</b></para>
		/// <code>CRM cWin = (CRM)Marshal.GetActiveObject("CRM.Ole.") 
		/// cWin.Project.ActiveViews.ItemByName("xxxxxxxx").ShowInsert();
		/// .</code>
		/// </remarks>
		public View ItemByName(string viewName) {
			return InvokeFunctionGetInstance<View>(viewName);
		}

		/// <summary>Returns the open <xref href="CRM.SDK.WindowsClient.v13.View">View</xref> object with the passed TagID.</summary>
		/// <remarks>If no view exists, a <c>null</c> pointer is returned.</remarks>
		public View ItemByTagID(string tagId) {
			return InvokeFunctionGetInstance<View>(tagId);
		}

		public IEnumerator<View> GetEnumerator() {
			for (long position = 1, count = Count; position <= count; position++) {
				yield return Item(position);
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

	}
}
