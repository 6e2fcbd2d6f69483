using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System;
using dravoBex.SDK.WindowsClient.Shared;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>
    /// SDK Wrapper for the evrilix WinClient SDK Class 'RecurrencePattern'
    /// </summary>
    [SDKClass()]
    public class RecurrencePattern : COMInstanceObject
    {

        /// <summary>
        /// Constructs an instance of SDK Wrapper Class RecurrencePattern
        /// </summary>
        /// <param name="instance">The SDK Wrapper Class Instance</param>
        [SDKIgnore]
        public RecurrencePattern(object instance) : base(instance) { }



        #region Properties
        #region Properties_Public
			
		/// <summary>
		/// Returns an interger representing the day of the month a recurring appointment or task takes place. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long DayOfMonth { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Returns an interger representing the days of the week a recurring appointment or task takes place. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long DayOfWeekMask { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Returns an integer representing the duration of each appointment or task occurrence in minutes. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long Duration { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Gets or sets the end time for the first occurrence of an appointment or task. This property is read/write.
		/// Return value: An instance of the type <see cref="DateTime"/>
		/// </summary>
		[SDKPropertyType(typeof(DateTime))]
        public object EndTime { get => DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(), null); set => InvokePropertySet(DateTimeHelper.FromJsDate(value)); }

			
		/// <summary>
		/// Returns an integer representing the item's (appointment or task) occurrence. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long Instance { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Returns an integer representing the item's (appointment or task) repeat interval. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long Interval { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Returns an integer representing the month in which an annually recurring appbointment or task occurs. This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long MonthOfYear { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Returns a Boolean (True/False) whether there is a specific date when the recurrence ends (True) or not (False). This property is read/write.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool NoEndDate { get => InvokePropertyGet<bool>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Gets or sets the last date on which the appointment or task occurs. This property is read/write.
		/// Return value: An instance of the type <see cref="DateTime"/>
		/// </summary>
		[SDKPropertyType(typeof(DateTime))]
        public object PatternEndDate { get => DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(), null); set => InvokePropertySet(DateTimeHelper.FromJsDate(value)); }

			
		/// <summary>
		/// Returns the start date for the recurring item (appointment or task). This property is read/write.
		/// Return value: An instance of the type <see cref="DateTime"/>
		/// </summary>
		[SDKPropertyType(typeof(DateTime))]
        public object PatternStartDate { get => DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(), null); set => InvokePropertySet(DateTimeHelper.FromJsDate(value)); }

			
		/// <summary>
		/// Returns an integer representing the recurrence type (appointment or task). This property is read/write.
		/// Return value: <see cref="long"/>
		/// </summary>
		public long RecurrenceType { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// Gets or sets the start time of the first instance of an appointment or task. This property is read/write.
		/// Return value: An instance of the type <see cref="DateTime"/>
		/// </summary>
		[SDKPropertyType(typeof(DateTime))]
        public object StartTime { get => DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(), null); set => InvokePropertySet(DateTimeHelper.FromJsDate(value)); }

		#endregion Properties_Public
		#endregion Properties
    }
}
