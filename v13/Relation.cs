using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.Shared;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>
    /// SDK Wrapper for the evrilix WinClient SDK Class 'Relation'
    /// </summary>
    [SDKClass()]
    public class Relation : COMInstanceObject
    {

        /// <summary>
        /// Constructs an instance of SDK Wrapper Class Relation
        /// </summary>
        /// <param name="instance">The SDK Wrapper Class Instance</param>
        [SDKIgnore]
        public Relation(object instance) : base(instance) { }



        #region Properties
        #region Properties_Public
			
		/// <summary>
		/// The name of the alias
		/// </summary>
		public string Alias { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// Returns whether a records is deleted in a Foreign View (true) when the associated record e.g. from a Master View is deleted (true)
		/// </summary>
		public bool CascadeOnDelete { get => InvokePropertyGet<bool>();}

			
		/// <summary>
		/// The field name of the field that the relation is based on
		/// </summary>
		public string FieldName { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// The field name of the field that the relation is based on
		/// </summary>
		public string ForeignViewFieldName { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// Gets the name of the Foreignview that the relation is based on
		/// </summary>
		public string ForeignViewName { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// The relationship type
		/// </summary>
		public long RelType { get => InvokePropertyGet<long>();}

		#endregion Properties_Public
		#endregion Properties
    }
}
