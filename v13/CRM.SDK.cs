/*
 * Wraps objects of a COM automation model as .NET classes: an e-mail recipient list, field-change
 * events, an input form, links and several collections. Each wrapper receives its COM object in
 * the constructor and forwards property reads and method calls to it by member name through the
 * COMInstanceObject invoke helpers; the classes add no instance fields of their own. Arguments
 * that are wrappers are unwrapped to their COMInstance before the call, and COM objects coming
 * back are wrapped in the matching class through the GetInstance helper variants. Free-form values
 * go in through ToCSharpCompatibleObject and come out through ToJsCompatibleObject. The collection
 * classes enumerate by reading Count once and then fetching items by position starting at 1.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using dravoBex.SDK.WindowsClient.Shared.Internal.Attributes;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Cosmolink.Scripting.SDKCore.Extensions;
using Microsoft.Win32;
using Serilog;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>
    /// Wrapper for a COM recipient list. Records or record sets are added, updated, removed,
    /// subscribed or unsubscribed one COM call at a time. Results are read back as DataCollection
    /// wrappers from Save, the Get methods or OperationStatus.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class EmailToolRecipientList : COMInstanceObject
    {
        [SDKIgnore]
        public EmailToolRecipientList(object instance) : base(instance, true) { }

        /// <summary>
        /// Each read makes a new COM property call and wraps the result as an OLEError, so it
        /// reflects whatever the COM object reports at that moment.
        /// </summary>
        public OLEError LastError
        {
            get { return this.InvokePropertyGetInstance<OLEError>("LastError"); }
        }

        public string ID
        {
            get { return this.InvokePropertyGet<string>("ID"); }
        }

        public DataCollection OperationStatus
        {
            get { return this.InvokePropertyGetInstance<DataCollection>("OperationStatus"); }
        }

        /// <summary>
        /// These standard attributes keep the property out of IntelliSense, property grids and
        /// debugger variable windows. With DebuggerBrowsable set to Never, the debugger does not
        /// evaluate it, so inspecting an instance makes no COM call for Exists.
        /// </summary>
        [SDKIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public bool Exists
        {
            get { return this.InvokePropertyGet<bool>("Exists"); }
        }

        /// <summary>
        /// The value is converted with ToCSharpCompatibleObject before it is passed. GetProperty
        /// converts its result with ToJsCompatibleObject. A value set here and read back therefore
        /// passes through both conversions.
        /// </summary>
        public bool SetProperty(string name, object value)
        {
            return this.InvokeFunction<bool>(new object[] { name, value.ToCSharpCompatibleObject() }, "SetProperty");
        }

        public object GetProperty(string name)
        {
            return this.InvokeFunction<object>(new object[] { name }, "GetProperty").ToJsCompatibleObject();
        }

        /// <summary>
        /// Only record.COMInstance crosses to COM. A null record throws NullReferenceException on
        /// that property access, before any COM call is made. AddRecordSet, UpdateRecord and
        /// UpdateRecordSet unwrap their argument the same way.
        /// </summary>
        public long AddRecord(Record record)
        {
            return this.InvokeFunction<long>(new object[] { record.COMInstance }, "AddRecord");
        }

        public long AddRecordSet(RecordSet recordSet)
        {
            return this.InvokeFunction<long>(new object[] { recordSet.COMInstance }, "AddRecordSet");
        }

        /// <summary>
        /// RemoveRecord, RemoveRecordSet, SubscribeRecord, UnsubscribeRecord and GetRecipientStatus
        /// all pass the wrapper's COMInstance first and mailFieldName unchanged as the second COM
        /// argument.
        /// </summary>
        public bool RemoveRecord(Record record, string mailFieldName)
        {
            return this.InvokeFunction<bool>(new object[] { record.COMInstance, mailFieldName }, "RemoveRecord");
        }

        public bool RemoveRecordSet(RecordSet recordSet, string mailFieldName)
        {
            return this.InvokeFunction<bool>(new object[] { recordSet.COMInstance, mailFieldName }, "RemoveRecordSet");
        }

        /// <summary>
        /// The COM result is returned wrapped as a DataCollection, not as a raw object.
        /// </summary>
        public DataCollection Save()
        {
            return this.InvokeFunctionNoParamGetInstance<DataCollection>("Save");
        }

        public DataCollection GetAllRecipients()
        {
            return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetAllRecipients");
        }

        /// <summary>
        /// A null attributeFields is never passed to COM; it falls back to the parameterless call,
        /// so GetAllRecipients(null) behaves exactly like GetAllRecipients(). An empty string is
        /// not null and is passed through as an argument.
        /// </summary>
        public DataCollection GetAllRecipients(string attributeFields)
        {
            if (attributeFields == null)
            {
                return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetAllRecipients");
            }

            return this.InvokeFunctionGetInstance<DataCollection>(new object[] { attributeFields }, "GetAllRecipients");
        }

        public DataCollection GetOperationResults()
        {
            return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetOperationResults");
        }

        public DataCollection GetUnsubscribers()
        {
            return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetUnsubscribers");
        }

        public DataCollection GetSubscribers()
        {
            return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetSubscribers");
        }

        /// <summary>
        /// Same null fallback as GetAllRecipients(string): null selects the parameterless COM call,
        /// and any other string, including an empty one, is sent as the single argument.
        /// </summary>
        public DataCollection GetSubscribers(string attributeFields)
        {
            if (attributeFields == null)
            {
                return this.InvokeFunctionNoParamGetInstance<DataCollection>("GetSubscribers");
            }

            return this.InvokeFunctionGetInstance<DataCollection>(new object[] { attributeFields }, "GetSubscribers");
        }

        public bool SubscribeRecord(Record record, string mailFieldName)
        {
            return this.InvokeFunction<bool>(new object[] { record.COMInstance, mailFieldName }, "SubscribeRecord");
        }

        public bool UnsubscribeRecord(Record record, string mailFieldName)
        {
            return this.InvokeFunction<bool>(new object[] { record.COMInstance, mailFieldName }, "UnsubscribeRecord");
        }

        [CRM11Version(3, true)]
        public DataCollection GetRecipientStatus(Record record, string mailFieldName)
        {
            return this.InvokeFunctionGetInstance<DataCollection>(new object[] { record.COMInstance, mailFieldName }, "GetRecipientStatus");
        }

        public long UpdateRecord(Record record)
        {
            return this.InvokeFunction<long>(new object[] { record.COMInstance }, "UpdateRecord");
        }

        public long UpdateRecordSet(RecordSet recordSet)
        {
            return this.InvokeFunction<long>(new object[] { recordSet.COMInstance }, "UpdateRecordSet");
        }

        /// <summary>
        /// Both addresses are passed to COM as given, with no conversion, and the bool result comes
        /// straight from the COM method.
        /// </summary>
        [CRM11Version(2, true)]
        public bool ChangeEmailAddress(string currentEmailAddress, string newEmailAddress)
        {
            return this.InvokeFunction<bool>(new object[] { currentEmailAddress, newEmailAddress }, "ChangeEmailAddress");
        }
    }

    /// <summary>
    /// Read-only view of one field change: the field name plus its content before and after the
    /// change. Each value is read from the COM object on every property access.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class EventFieldChange : COMInstanceObject
    {
        [SDKIgnore]
        public EventFieldChange(object instance) : base(instance, true) { }

        public string ContentNew
        {
            get { return this.InvokePropertyGet<string>("ContentNew"); }
        }

        public string ContentOld
        {
            get { return this.InvokePropertyGet<string>("ContentOld"); }
        }

        public string Fieldname
        {
            get { return this.InvokePropertyGet<string>("Fieldname"); }
        }
    }

    /// <summary>
    /// Wraps a COM input form. Field contents are read and written in two flavours: the plain
    /// ByName and ByFormula methods pass and return strings. The Value variants pass objects
    /// through ToCSharpCompatibleObject on the way in and ToJsCompatibleObject on the way out.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class InputForm : COMInstanceObject
    {
        private static readonly ILogger log = Log.ForContext<Record>();
        
        [SDKIgnore]
        public InputForm(object instance) : base(instance, true) { }

        /// <summary>
        /// Each read returns a new ListContainers wrapper, whose only lookup is ItemByName.
        /// </summary>
        public ListContainers Containers
        {
            get { return this.InvokePropertyGetInstance<ListContainers>("Containers"); }
        }

        public ListWebElements WebElements
        {
            get { return this.InvokePropertyGetInstance<ListWebElements>("WebElements"); }
        }

        public bool ActivateCardPage(string cardPageTitle)
        {
            return this.InvokeFunction<bool>(new object[] { cardPageTitle }, "ActivateCardPage");
        }

        public string ViewName
        {
            get { return this.InvokePropertyGet<string>("ViewName"); }
        }

        public void ConvertToLatestVersion()
        {
            this.InvokeActionNoParam("ConvertToLatestVersion");
        }

        /// <summary>
        /// Every DialogSelectRecordDropDown overload first calls InternalVersion.GuardMethod with
        /// 12, 0 and the method name, before any COM work. Each longer overload then adds one
        /// trailing argument to the same COM method: the parent handle, the profile name, then the
        /// sort-order flag.
        /// </summary>
        public Record DialogSelectRecordDropDown(RecordSet recordSet)
        {
            this.InternalVersion.GuardMethod(12, 0, "DialogSelectRecordDropDown");
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance }, "DialogSelectRecordDropDown");
        }

        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle)
        {
            this.InternalVersion.GuardMethod(12, 0, "DialogSelectRecordDropDown");
            // (nint)parentControlHandle widens the int to a native-sized integer before it is
            // boxed into the argument array, so COM receives a pointer-sized value; 0 stays 0.
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (nint)parentControlHandle }, "DialogSelectRecordDropDown");
        }

        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle,
            string profileName)
        {
            this.InternalVersion.GuardMethod(12, 0, "DialogSelectRecordDropDown");
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (nint)parentControlHandle, profileName }, "DialogSelectRecordDropDown");
        }

        public Record DialogSelectRecordDropDown(RecordSet recordSet, int parentControlHandle,
            string profileName, bool allowUserDefinedSortOrder)
        {
            this.InternalVersion.GuardMethod(12, 0, "DialogSelectRecordDropDown");
            return this.InvokeFunctionGetInstance<Record>(new object[] { recordSet.COMInstance, (nint)parentControlHandle, profileName, allowUserDefinedSortOrder }, "DialogSelectRecordDropDown");
        }

        public string GetContentsByFormula(string formula)
        {
            return this.InvokeFunction<string>(new object[] { formula }, "GetContentsByFormula");
        }

        /// <summary>
        /// Unlike GetContentsByFormula, which types its result as string, this reads the raw object
        /// and converts it with ToJsCompatibleObject. GetContentsValueByName does the same by field
        /// name.
        /// </summary>
        public object GetContentsValueByFormula(string formula)
        {
            return this.InvokeFunction<object>(new object[] { formula }, "GetContentsValueByFormula").ToJsCompatibleObject();
        }

        public string GetContentsByName(string name)
        {
            return this.InvokeFunction<string>(new object[] { name }, "GetContentsByName");
        }

        public object GetContentsValueByName(string fieldName)
        {
            return this.InvokeFunction<object>(new object[] { fieldName }, "GetContentsValueByName").ToJsCompatibleObject();
        }

        /// <summary>
        /// Guarded with the same 12, 0 version check as DialogSelectRecordDropDown. The COM result
        /// is read as nint and cast to int for the public signature, the reverse of the conversion
        /// applied to parentControlHandle.
        /// </summary>
        public int GetHwndByName(string fieldName)
        {
            this.InternalVersion.GuardMethod(12, 0, "GetHwndByName");
            return (int)this.InvokeFunction<nint>(new object[] { fieldName }, "GetHwndByName");
        }

        public bool InvokeContextMenu(string cardPageTitle, long menuId)
        {
            return this.InvokeFunction<bool>(new object[] { cardPageTitle, menuId }, "InvokeContextMenu");
        }

        public bool Save()
        {
            return this.InvokeFunctionNoParam<bool>("Save");
        }

        public bool SetContentsByName(string name, string contents)
        {
            return this.InvokeFunction<bool>(new object[] { name, contents }, "SetContentsByName");
        }

        /// <summary>
        /// Only contents goes through ToCSharpCompatibleObject. fieldName is passed as is, matching
        /// SetContentsByName, which sends both arguments as plain strings.
        /// </summary>
        public bool SetContentsValueByName(string fieldName, object contents)
        {
            return this.InvokeFunction<bool>(new object[] { fieldName, contents.ToCSharpCompatibleObject() }, "SetContentsValueByName");
        }

        public bool SetFocusToField(string fieldName, long selectText)
        {
            return this.InvokeFunction<bool>(new object[] { fieldName, selectText }, "SetFocusToField");
        }

        public bool ShowField(string fieldName)
        {
            return this.InvokeFunction<bool>(new object[] { fieldName }, "ShowField");
        }

        public bool Update()
        {
            return this.InvokeFunctionNoParam<bool>("Update");
        }

        public bool UpdateAllContainers()
        {
            return this.InvokeFunctionNoParam<bool>("UpdateAllContainers");
        }
    }

    /// <summary>
    /// Read-only properties describe the link's target. GetLinkAsString and SetLinkFromString move
    /// the link to and from a string form inside the COM object. SetLinkFromString returns whatever
    /// string the COM method returns.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class Link : COMInstanceObject
    {
        [SDKIgnore]
        public Link(object instance) : base(instance, true) { }
        public string DisplayText
        {
            get { return this.InvokePropertyGet<string>("DisplayText"); }
        }

        public string PrimaryKeyFldContent
        {
            get { return this.InvokePropertyGet<string>("PrimaryKeyFldContent"); }
        }

        public string PrimaryKeyFldName
        {
            get { return this.InvokePropertyGet<string>("PrimaryKeyFldName"); }
        }

        public string Project
        {
            get { return this.InvokePropertyGet<string>("Project"); }
        }

        public string ViewName
        {
            get { return this.InvokePropertyGet<string>("ViewName"); }
        }

        public string ViewFamily
        {
            get { return this.InvokePropertyGet<string>("ViewFamily"); }
        }

        public string GetLinkAsString()
        {
            return this.InvokeFunctionNoParam<string>("GetLinkAsString");
        }

        public string SetLinkFromString(string link)
        {
            return this.InvokeFunction<string>(new object[] { link }, "SetLinkFromString");
        }
    }

    /// <summary>
    /// Editable collection of Link wrappers. Add takes a Link and Remove takes an index, and
    /// enumeration walks positions from 1 to Count.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class Links : COMInstanceObject, IEnumerable<Link>
    {
        [SDKIgnore]
        public Links(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        /// <summary>
        /// Only link.COMInstance is handed to COM; a null link throws NullReferenceException before
        /// the call.
        /// </summary>
        public bool Add(Link link)
        {
            return this.InvokeFunction<bool>(new object[] { link.COMInstance }, "Add");
        }

        public Link Item(long index)
        {
            return this.InvokeFunctionGetInstance<Link>(new object[] { index }, "Item");
        }

        public Link NewLink()
        {
            return this.InvokeFunctionNoParamGetInstance<Link>("NewLink");
        }

        /// <summary>
        /// Removes by index rather than by Link. Calling Remove during a foreach does not shorten
        /// the loop, because the enumerator has already captured Count.
        /// </summary>
        public bool Remove(long index)
        {
            return this.InvokeFunction<bool>(new object[] { index }, "Remove");
        }

        /// <summary>
        /// `new` hides the base class's GetEnumerator, so foreach over a Links variable yields
        /// typed Link items. As an iterator, nothing runs until the first MoveNext. Count is read
        /// once, then Item is called with 1, 2, … count, one COM call per step. For Count 3 that is
        /// Item(1), Item(2), Item(3); for Count 0 no Item call is made.
        /// </summary>
        public new IEnumerator<Link> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both paths use the same
        /// 1-based loop.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Address info items reachable by position, name or ID. Country codes are converted between
    /// ISO and user codes, and each conversion returns a single string from COM.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListAddressInfos : COMInstanceObject, IEnumerable<AddressInfo>
    {
        [SDKIgnore]
        public ListAddressInfos(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        public string DefaultISOCountry
        {
            get { return this.InvokePropertyGet<string>("DefaultISOCountry"); }
        }

        public AddressInfo Item(long index)
        {
            return this.InvokeFunctionGetInstance<AddressInfo>(new object[] { index }, "Item");
        }

        public AddressInfo ItemByName(string name)
        {
            return this.InvokeFunctionGetInstance<AddressInfo>(new object[] { name }, "ItemByName");
        }

        public AddressInfo ItemByID(string addressInfoID)
        {
            return this.InvokeFunctionGetInstance<AddressInfo>(new object[] { addressInfoID }, "ItemByID");
        }

        public string GetISOCountryFromUserCountryCode(string userCountryCode)
        {
            return this.InvokeFunction<string>(new object[] { userCountryCode }, "GetISOCountryFromUserCountryCode");
        }

        public string GetUserCountryCodesFromISOCountry(string isoCountry)
        {
            return this.InvokeFunction<string>(new object[] { isoCountry }, "GetUserCountryCodesFromISOCountry");
        }

        /// <summary>
        /// Same deferred, 1-based loop as Links.GetEnumerator: Count is read once on the first
        /// MoveNext, and each step makes one Item call.
        /// </summary>
        public new IEnumerator<AddressInfo> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Items are plain strings, so Item uses InvokeFunction&lt;string&gt; with no wrapper type.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListCodeDefinitions : COMInstanceObject, IEnumerable<string>
    {
        [SDKIgnore]
        public ListCodeDefinitions(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        public string Item(long index)
        {
            return this.InvokeFunction<string>(new object[] { index }, "Item");
        }

        /// <summary>
        /// Reads Count once, then yields Item(1) through Item(count) lazily; Count 0 yields
        /// nothing.
        /// </summary>
        public new IEnumerator<string> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// User-defined company info entries, reachable by position or by name.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListCompanyInfoUserDefined : COMInstanceObject, IEnumerable<CompanyInfoUserDefinedItem>
    {
        [SDKIgnore]
        public ListCompanyInfoUserDefined(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        public CompanyInfoUserDefinedItem Item(long index)
        {
            return this.InvokeFunctionGetInstance<CompanyInfoUserDefinedItem>(new object[] { index }, "Item");
        }

        public CompanyInfoUserDefinedItem ItemByName(string name)
        {
            return this.InvokeFunctionGetInstance<CompanyInfoUserDefinedItem>(new object[] { name }, "ItemByName");
        }

        /// <summary>
        /// Same 1-based loop: for Count 2 it calls Item(1) then Item(2), each only when iteration
        /// reaches it.
        /// </summary>
        public new IEnumerator<CompanyInfoUserDefinedItem> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Offers only a name lookup; there is no Count or enumerator, so its containers cannot be
    /// listed through this class.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListContainers : COMInstanceObject
    {
        [SDKIgnore]
        public ListContainers(object instance) : base(instance, true) { }

        public Container ItemByName(string name)
        {
            return this.InvokeFunctionGetInstance<Container>(new object[] { name }, "ItemByName");
        }
    }

    /// <summary>
    /// Collection of EventFieldChange items, read by position only.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListEventFieldChange : COMInstanceObject, IEnumerable<EventFieldChange>
    {
        [SDKIgnore]
        public ListEventFieldChange(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        public EventFieldChange Item(long index)
        {
            return this.InvokeFunction<EventFieldChange>(new object[] { index }, "Item");
        }

        /// <summary>
        /// Count is read once on the first MoveNext. Items are fetched one COM call at a time for
        /// positions 1 through count.
        /// </summary>
        public new IEnumerator<EventFieldChange> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Relations reachable by position or by relationName.
    /// </summary>
    [SDKClass(
        null,
        null,
        SDKInitializationType.Static,
        SDKAvailability.Always,
        true,
        true)]
    public class ListRelations : COMInstanceObject, IEnumerable<Relation>
    {
        [SDKIgnore]
        public ListRelations(object instance) : base(instance, true) { }

        public long Count
        {
            get { return this.InvokePropertyGet<long>("Count"); }
        }

        public Relation Item(long index)
        {
            return this.InvokeFunctionGetInstance<Relation>(new object[] { index }, "Item");
        }

        public Relation ItemByName(string relationName)
        {
            return this.InvokeFunctionGetInstance<Relation>(new object[] { relationName }, "ItemByName");
        }

        /// <summary>
        /// Same 1-based loop as the other collections. The bound is fixed when Count is first read,
        /// so later changes in the COM collection do not alter how many Item calls are made.
        /// </summary>
        public new IEnumerator<Relation> GetEnumerator()
        {
            var count = this.Count;
            for (var position = 1L; position <= count; position++)
            {
                yield return this.Item(position);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
