/*
 * Lets scripts drive an open record input form in the client. Scripts can read and write field
 * contents, move focus, switch card pages, open a record drop-down dialog, and save or refresh the
 * form. Calls are sent in order to the wrapped COM form object. Field values travel two ways:
 * GetContentsByName and SetContentsByName exchange plain strings, while the ValueByName methods
 * convert values between script and .NET forms on the way out and in. The drop-down dialog and the
 * window-handle lookup first pass a version guard. The int returned by GetHwndByName is the same
 * kind of value the dialog overloads accept as parentControlHandle.
 */
using dravoBex.SDK.WindowsClient.Shared.Internal.Attributes;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;
using dravoBex.SDK.WindowsClient.Shared.Internal.Helpers;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;
using Serilog;
using System;

namespace dravoBex.SDK.WindowsClient.v12
{
    [SDKClass("dravoBex.InputForm", BrowserReferences.GetAllMessage, SDKInitializationType.Static, SDKAvailability.None, true,
        documentation: "https://help.crmdocs.example/crm/11/class_input_form.htm", browserAlias: "dravoBex_InputForm")]
    public class InputForm : COMInstanceObject
    {
        private static readonly ILogger log = Log.ForContext(typeof(Record));

        [SDKIgnore]
        public InputForm(object instance) : base(instance, true)
        { }


        /// <summary>
        /// Not documented.
        /// </summary>
        public ListContainers Containers
        {
            // Builds a new ListContainers wrapper on every read; the getter keeps no cached copy.
            get => this.InvokePropertyGetInstance<ListContainers>();
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public ListWebElements WebElements
        {
            // Like Containers, this queries the form and wraps the result anew on each read.
            get => this.InvokePropertyGetInstance<ListWebElements>();
        }



        /// <summary>
        /// Not documented.
        /// </summary>
        public bool ActivateCardPage(string cardPageTitle)
        {
            // The title string is passed unchanged, and the bool comes back as the form reports
            // it.
            return this.InvokeFunction<bool>(new object[] { cardPageTitle });
        }


        /// <summary>
        /// Not documented.        
        /// </summary>
        public void ConvertToLatestVersion()
        {
            this.InvokeActionNoParam();
        }


        /// <summary>
        /// Displays a modal dialog for selecting a relation in a drop-down list.
        /// </summary>
        public Record DialogSelectRecordDropDown(RecordSet recordSet)
        {
            // The version guard runs before the COM call, with 12, 0 and this method's name, so a
            // rejection stops the call before any dialog opens. Every overload starts with the
            // same guard.
            this.InternalVersion.GuardMethod(12, 0, nameof(DialogSelectRecordDropDown));

            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance });
        }


        /// <summary>
        /// Displays a modal dialog for selecting a relation in a drop-down list.
        /// </summary>
        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle)
        {
            this.InternalVersion.GuardMethod(12, 0, nameof(DialogSelectRecordDropDown));

            // The int handle is widened to IntPtr because the COM method takes a native handle. In
            // a 64-bit process a negative int is sign-extended, so -1 becomes a pointer with all
            // bits set.
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (IntPtr)parentControlHandle });
        }


        /// <summary>
        /// Displays a modal dialog for selecting a relation in a drop-down list.
        /// </summary>
        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle, string profileName)
        {
            this.InternalVersion.GuardMethod(12, 0, nameof(DialogSelectRecordDropDown));

            // Adds a profile name after the handle; the argument order must stay recordSet,
            // handle, profile.
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (IntPtr)parentControlHandle, profileName });
        }


        /// <summary>
        /// Displays a modal dialog for selecting a relation in a drop-down list.
        /// </summary>
        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle, string profileName, bool allowUserDefinedSortOrder)
        {
            this.InternalVersion.GuardMethod(12, 0, nameof(DialogSelectRecordDropDown));

            // This is the fullest overload, with the bool sent last. The shorter overloads leave
            // out trailing arguments instead of supplying defaults.
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (IntPtr)parentControlHandle, profileName, allowUserDefinedSortOrder });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public string GetContentsByName(string name)
        {
            return this.InvokeFunction<string>(name);
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public object GetContentsValueByName(string fieldName)
        {
            // The raw COM value is converted with ToJsCompatibleObject before it reaches the
            // script, whereas GetContentsByName returns the value typed as a string.
            return this.InvokeFunction<object>(new object[] { fieldName }).ToJsCompatibleObject();
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public int GetHwndByName(string fieldName)
        {
            this.InternalVersion.GuardMethod(12, 0, nameof(GetHwndByName));

            // After the guard, the handle comes back as IntPtr and is narrowed to int. Scripts
            // thus get a plain number that can be passed back as parentControlHandle to
            // DialogSelectRecordDropDown.
            return (int)this.InvokeFunction<IntPtr>(new object[] { fieldName });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool InvokeContextMenu(string cardPageTitle, long menuId)
        {
            // The card page title and the menu id are passed together, with the id kept as a long.
            return this.InvokeFunction<bool>(new object[] { cardPageTitle, menuId });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool Save()
        {
            // Sends no arguments and returns the form's success flag for saving its current
            // contents.
            return this.InvokeFunctionNoParam<bool>();
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool SetContentsByName(string name, string contents)
        {
            // String counterpart of SetContentsValueByName: the contents are sent as text without
            // any conversion.
            return this.InvokeFunction<bool>(new object[] { name, contents });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool SetContentsValueByName(string fieldName, object content)
        {
            // The script value is converted with ToCSharpCompatibleObject before the call, the
            // reverse of the conversion GetContentsValueByName applies when reading.
            return this.InvokeFunction<bool>(new object[] { fieldName, content.ToCSharpCompatibleObject() });
        }


        /// <summary>
        /// Setzt den Fokus auf ein Feld.
        /// </summary>
        /// <param name="fieldName">Name des Feldes, das den Fokus kriegen soll.</param>
        /// <param name="selectText">true, damit der Text des Feldes vollständig markiert wird. false, damit der Cursor am Ende des Textes im Feld steht.</param>
        /// <returns>true, wenn der Fokus gesetzt wurde. false, falls dies nicht möglich ist.</returns>
        public bool SetFocusToField(string fieldName, long selectText)
        {
            // selectText is typed long and passed unchanged, so scripts supply a number here
            // rather than a boolean.
            return this.InvokeFunction<bool>(new object[] { fieldName, selectText });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool ShowField(string fieldName)
        {
            // The field is named by string and the bool result is returned as the form gives it.
            return this.InvokeFunction<bool>(new object[] { fieldName });
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public bool Update()
        {
            // Sends no arguments and, unlike UpdateAllContainers, returns a success flag.
            return this.InvokeFunctionNoParam<bool>();
        }


        /// <summary>
        /// Not documented.
        /// </summary>
        public void UpdateAllContainers()
        {
            // Returns nothing, so unlike Update there is no result for the script to check.
            this.InvokeActionNoParam();
        }
    }
}
