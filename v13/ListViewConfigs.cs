using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System.Collections;
using System.Collections.Generic;

namespace dravoBex.SDK.WindowsClient.v13 {

	/// <summary>Represents a collection of all list view configs. This class is a collection class that can contain <see cref="ViewConfig">ViewConfig</see> objects.</summary>
	/// <remarks>This class can be called through <see cref="Project.ViewConfigs">Project.ViewConfigs</see></remarks>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class ListViewConfigs : COMInstanceObject, IEnumerable<ViewConfig> {

		[SDKIgnore]
		public ListViewConfigs(object instance) : base(instance) { }

		/// <summary>Returns the number of <see cref="ViewConfig">view configs</see> in the collection.</summary>
		/// <remarks>Usually more than one view config per project.</remarks>
		public long Count {
			get {
				return InvokePropertyGet<long>();
			}
		}

		/// <summary>Returns a pointer to a <see cref="ViewConfig">view config</see> via its position in the collection. 1is the first view config.</summary>
		/// <remarks>The index value starts at 1 for the first view config in the collection.</remarks>
		public ViewConfig Item(long index) {
			return InvokeFunctionGetInstance<ViewConfig>(index);
		}

		/// <summary>Returns a pointer to a <see cref="ViewConfig">view config</see> via its name.</summary>
		/// <remarks>The value of viewName is the name attribute assigned to the view within the project.</remarks>
		public ViewConfig ItemByName(string viewName) {
			return InvokeFunctionGetInstance<ViewConfig>(viewName);
		}

		public IEnumerator<ViewConfig> GetEnumerator() {
			for (long position = 1, count = Count; position <= count; position++) {
				yield return Item(position);
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

	}
}
