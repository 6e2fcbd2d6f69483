/*
 * Wraps a scheduler object handed in at construction and exposes it to scripts through the
 * inherited invoke helpers. Plain values are read by member name, sub-collections are wrapped in
 * their SDK types, and dates are converted between script form and DateTime at the boundary. The
 * class keeps no state of its own, so every read goes to the wrapped instance again.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.ClearScript;
using Cosmolink.Scripting.SDKCore.Helper;
using Cosmolink.Scripting.SDKCore.Enums;
using SDKClass = Cosmolink.Scripting.SDKCore.SDKClassAttribute;
using SDKConstructor = Cosmolink.Scripting.SDKCore.SDKConstructorAttribute; 
using SDKProperty = Cosmolink.Scripting.SDKCore.SDKPropertyAttribute;      
using SDKPropertyType = Cosmolink.Scripting.SDKCore.SDKPropertyTypeAttribute;
using SDKMethod = Cosmolink.Scripting.SDKCore.SDKMethodAttribute;
using SDKParameter = Cosmolink.Scripting.SDKCore.SDKParameterAttribute;
using SDKIgnore = Cosmolink.Scripting.SDKCore.SDKIgnoreAttribute;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;
namespace dravoBex.SDK.WindowsClient.v11
{
    /// <summary>
    /// TimeManager is the representation of the TimeManager class in scripts. The class holds all data from the internal scheduler.
    ///
    /// The TimeManager is located below the Application and can be accessed with its name "TimeManager".
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Attachable, SDKAvailability.Everywhere, true, true, null, false, false)]
    public class TimeManager : COMInstanceObject
    {
        /// <summary>
        /// The base class receives the raw instance that all members below forward to.
        /// </summary>
        [SDKIgnore]
        public TimeManager(object instance) : base(instance, true)
        {
        }
        // Properties
        /// <summary>
        /// Gets or sets the active view.
        /// </summary>
        public long ActiveView
        {
            // The view is passed through as a number with no range check, so any long a script
            // writes reaches the scheduler unchanged.
            get { return InvokePropertyGet<long>(nameof(ActiveView)); }
            set { InvokePropertySet(value); }
        }

        /// <summary>
        /// Provides access to the internal appointments.
        /// </summary>
        public Appointments Appointments
        {
            // InvokePropertyGetInstance returns the result wrapped as Appointments rather than as
            // a raw value, so scripts can keep navigating it.
            get { return InvokePropertyGetInstance<Appointments>(nameof(Appointments)); }
        }

        /// <summary>
        /// Name of the current user.
        /// </summary>
        public string CurrentUser
        {
            get { return InvokePropertyGet<string>(nameof(CurrentUser)); }
        }

        /// <summary>
        /// Name of the current host.
        /// </summary>
        public string HostID
        {
            get { return InvokePropertyGet<string>(nameof(HostID)); }
        }

        /// <summary>
        /// Indicates whether reminders are shown.
        /// </summary>
        public bool ShowReminder
        {
            get { return InvokePropertyGet<bool>(nameof(ShowReminder)); }
        }

        /// <summary>
        /// Provides access to the internal ToDos.
        /// </summary>
        public ToDos ToDos
        {
            // Wrapped like Appointments, through InvokePropertyGetInstance.
            get { return InvokePropertyGetInstance<ToDos>(nameof(ToDos)); }
        }

        /// <summary>
        /// Gets or sets the current view date of the time manager.
        /// </summary>
        [SDKPropertyType(typeof(DateTime))]
        public object ViewDate
        {
            // The scheduler's DateTime is converted by DateTimeHelper.ToJsDate before it is handed
            // to the script.
            get { return DateTimeHelper.ToJsDate(InvokePropertyGet<DateTime>(nameof(ViewDate))); }
            // The script value goes through DateTimeHelper.FromJsDate before it is set, mirroring
            // the getter.
            set { InvokePropertySet(DateTimeHelper.FromJsDate(value)); }
        }

        /// <summary>
        /// Indicates whether the window of the time manager is visible or not.
        /// </summary>
        public bool Visible
        {
            get { return InvokePropertyGet<bool>(nameof(Visible)); }
            set { InvokePropertySet(value); }
        }

        // Methods
        /// <summary>
        /// Updates all views of the time manager to show actual data.
        /// </summary>
        public void UpdateViews()
        {
            // Takes no arguments and returns nothing to the script.
            InvokeActionNoParam(nameof(UpdateViews));

        }
    }
}
