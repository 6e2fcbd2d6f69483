using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System;
using dravoBex.SDK.WindowsClient.Shared;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>
    /// SDK Wrapper for the evrilix WinClient SDK Class 'TimeManager'
    /// </summary>
    [SDKClass()]
    public class TimeManager : COMInstanceObject
    {

        /// <summary>
        /// Constructs an instance of SDK Wrapper Class TimeManager
        /// </summary>
        /// <param name="instance">The SDK Wrapper Class Instance</param>
        [SDKIgnore]
        public TimeManager(object instance) : base(instance) { }



        #region Properties
        #region Properties_Public
			
		/// <summary>
		/// Sets or gets the time manager's current display mode.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long ActiveView { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// <para>Returns an instance of a evrilix TimeManager appointments object that is associated with this evrilix TimeManager object. This function returns only the appointments associated with this evrilix TimeManager object -- not all appointments available. ThisELEMENT is read-only.</para>
		/// <para>Each evrilix TimeManager object has its associated Appointments collection objects that contain the Appointment objects associated with the evrilix TimeManager object.</para>
		/// Return value: An instance of the type <see cref="Appointments"/>
		/// </summary>
		public Appointments Appointments { get => InvokePropertyGetInstance<Appointments>();}

			
		/// <summary>
		/// Returns a string containing the name of the current user of this time manager instance.
		/// </summary>
		public string CurrentUser { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// Returns the ID of the host of this time manager instance. This ID is only required when the evrilix SPQR server is used for the calendar synchronization.
		/// </summary>
		public string HostID { get => InvokePropertyGet<string>();}

			
		/// <summary>
		/// Returns false if the display mode of the supplied time manager instance is set to NoView and true in any other case. This property is read/write.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool ShowReminder { get => InvokePropertyGet<bool>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// <para>Returns an instance of a evrilix TimeManager ToDos object that is associated with this evrilix TimeManager object. This function returns only the To-dos associated with this evrilix TimeManager object. This property is read-only.</para>
		/// <para>Each evrilix TimeManager object has its associated ToDos collection objects that contain the ToDos objects associated with the TimeManager object.</para>
		/// Return value: An instance of the type <see cref="ToDos"/>
		/// </summary>
		public ToDos ToDos { get => InvokePropertyGetInstance<ToDos>();}

			
		/// <summary>
		/// Sets or gets the date that is shown in a specific time manager view. When using the day view with multiple day columns, the first day that's shown is the date displayed. This property is read/write.
		/// Return value: An instance of the type <see cref="DateTime"/>
		/// </summary>
		[SDKPropertyType(typeof(DateTime))]
        public object ViewDate { get => DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(), null); set => InvokePropertySet(DateTimeHelper.FromJsDate(value)); }

			
		/// <summary>
		/// Gets or sets the visibility of a evrilix TimeManager ActiveXaccess object. True or false.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool Visible { get => InvokePropertyGet<bool>(); set => InvokePropertySet(value); }

		#endregion Properties_Public
		#endregion Properties


        #region Methods
        #region Methods_Public
			
		/// <summary>
		/// Refreshes the views.
		/// </summary>
		public void UpdateViews()
		{
            InvokeActionNoParam();
		}

		#endregion Methods_Public
        #endregion Methods
    }
}
