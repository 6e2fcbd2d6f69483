/*
 * Wraps a view definition object of the client so scripts can read its table, key, field metadata,
 * sort orders, relations, code lists and duplicate-check settings, and can open record sets on it.
 * Every member hands its work to the base class's invoke helpers. Plain values come back through
 * InvokePropertyGet or InvokeFunction, while related objects such as relation lists, code lists or
 * record sets come back as new wrapper instances. The members share no state beyond the wrapped
 * instance. Members that need client version 12.0 consult InternalVersion before forwarding the
 * call.
 */
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using System.Dynamic;
using System.Linq;

namespace dravoBex.SDK.WindowsClient.v12
{
    /// <summary>
    /// View configuration
    /// </summary>
    [SDKClassAttribute(available: true, initializationType: SDKInitializationType.Causedly)]
    public class ViewConfig : COMInstanceObject
    {
        /// <summary>
        /// The object given here is passed unchanged to the base class, and every property and
        /// method below reads through it.
        /// </summary>
        [SDKIgnoreAttribute]
        public ViewConfig(object instance) : base(instance)
        {
        }

        /// <summary>
        /// AddressInfos and Relations are fetched through InvokePropertyGetInstance, so scripts
        /// receive the typed list wrappers instead of the underlying client object.
        /// </summary>
        public ListAddressInfos AddressInfos => InvokePropertyGetInstance<ListAddressInfos>(); // AddressInfos
        public string DBTableName => InvokePropertyGet<string>(); // DBTableName
        public string FamilyName => InvokePropertyGet<string>(); // FamilyName
        /// <summary>
        /// FldCount reports how many fields the view has; it is the count that the index-based
        /// field methods below are asked about.
        /// </summary>
        public long FldCount => InvokePropertyGet<long>(); // FldCount
        public string Name => InvokePropertyGet<string>(); // Name
        public string PrimaryKeyFldName => InvokePropertyGet<string>(); // PrimaryKeyFldName
        public ListRelations Relations => InvokePropertyGetInstance<ListRelations>(); // Relations
        public long SortOrderCount => InvokePropertyGet<long>(); // SortOrderCount
        /// <summary>
        /// Duplicate check configuration
        /// </summary>
        public string DupeCheckCriteria => InvokePropertyGet<string>(); // DupeCheckCriteria
        /// <summary>
        /// Indicates whether the current view supports an individual recycle bin or not.
        /// </summary>
        public bool SupportsRecycleBin => InvokePropertyGet<bool>(); // SupportsRecycleBin

        /// <summary>
        /// Returns a list of code definitions for a specific field.
        /// </summary>
        /// <param name="fieldName">the name of the field</param>
        /// <returns></returns>
        public ListCodeDefinitions CodeDefinitions(string fieldName) => // CodeDefinitions
            InvokeFunctionGetInstance<ListCodeDefinitions>(fieldName);
        /// <summary>
        /// Creates a record set
        /// </summary>
        public RecordSet CreateRecordSet() => // CreateRecordSet
            InvokeFunctionNoParamGetInstance<RecordSet>();
        /// <summary>
        /// Creates a record set filtered according to the values specified in the initialFilter parameter.
        /// </summary>
        /// <param name="initialFilter">filter syntax in ZQL</param>
        public RecordSet CreateRecordSet(string initialFilter) => // CreateRecordSet
            InvokeFunctionGetInstance<RecordSet>(initialFilter);
        /// <summary>
        /// Creates a record set filtered according to the values specified in the initialFilter parameter.
        /// </summary>
        /// <param name="initialFilter">filter syntax in ZQL</param>
        /// <param name="cursorMode">Cursor mode; ignored by versions lower than 12.</param>
        public RecordSet CreateRecordSet(string initialFilter, int cursorMode)
            => InternalVersion.IsLowerThan(12, 0) ? 
            InvokeFunctionGetInstance<RecordSet>(initialFilter) :
            InvokeFunctionGetInstance<RecordSet>(initialFilter, cursorMode);
        /// <summary>
        /// FldAlias looks a field up by its index and FldAliasByName by its name, and both return
        /// the alias as a string.
        /// </summary>
        public string FldAlias(long index) => // FldAlias
            InvokeFunction<string>(index);
        /// <param name="name">The name of the field.</param>
        public string FldAliasByName(string name) => // FldAliasByName
            InvokeFunction<string>(name);
        /// <summary>
        /// Indicates whether the field references a case-sensitive fields in the database, important for LIKE and regex comparisons
        /// </summary>
        public bool FldCaseSensitive(long index) // FldCaseSensitive
        {
            // The guard is given the minimum version 12.0 and this method's name, and it runs
            // before the client object is called.
            InternalVersion.GuardMethod(12, 0, "FldCaseSensitive");
            return InvokeFunction<bool>(index);
        }
        /// <summary>
        /// FldDec, like FldLen further down, takes a field index and returns the client's answer as
        /// a long.
        /// </summary>
        public long FldDec(long index) => // FldDec
            InvokeFunction<long>(index);
        /// <summary>
        /// Returns true if the field exists in the view.
        /// </summary>
        /// <param name="name">The name of the field</param>
        public bool FldExists(string name) => // FldExists
            InvokeFunction<bool>(name);
        /// <summary>
        /// Returns True if the specified field is defined as it should actively participate in the DSGVO/GDPR processing.
        /// </summary>
        public bool FldGDPRActive(long index) => // FldGDPRActive
            InvokeFunction<bool>(index);
        /// <summary>
        /// Returns the index of the field. - 1 Indicates an invalid field. NULL indicates the empty field of a single-view relation.
        /// </summary>
        /// <param name="fieldName">The name of the field</param>
        public long FldIndex(string fieldName) // FldIndex
        {
            // Like FldCaseSensitive, this lookup is checked against version 12.0 before it is
            // forwarded to the client.
            InternalVersion.GuardMethod(12, 0, "FldIndex");
            return InvokeFunction<long>(fieldName);
        }
        /// <summary>
        /// FldName takes a field index and returns the field's name as a string.
        /// </summary>
        public string FldName(long index) => // FldName
            InvokeFunction<string>(index);
        public long FldLen(long index) => // FldLen
            InvokeFunction<long>(index);
        /// <summary>
        /// Indicates whether a field is read-only and cannot be modified by the client.
        /// </summary>
        public bool FldReadOnly(long index) => // FldReadOnly
            InvokeFunction<bool>(index);
        /// <summary>
        /// FldType returns a numeric code, while FldTypePhys and FldTypePhysNative report the
        /// physical type code and the database's own type name for the same index.
        /// </summary>
        public long FldType(long index) => // FldType
            InvokeFunction<long>(index);
        /// <summary>
        /// Indicates the "physical" data type of the field according to the internal type system. 
        /// If the field cannot be accessed, the return value is T_PHYS_UNKNOWN.
        /// </summary>
        public long FldTypePhys(long index) => // FldTypePhys
            InvokeFunction<long>(index);
        /// <summary>
        /// Indicates the native data type of the field as used by the database management system in use.
        /// </summary>
        public string FldTypePhysNative(long index) => // FldTypePhysNative
            InvokeFunction<string>(index);
        /// <summary>
        /// Returns a single value from the SortOrder collection.
        /// </summary>
        /// <param name="index">The 1-based index (must be from 1 to SortOrderCount)</param>
        public string SortOrderName(long index) => // SortOrderName
            InvokeFunction<string>(index);
    }
}
