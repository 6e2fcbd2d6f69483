using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.COM;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using System;
using System.Collections;
using System.Collections.Generic;
using dravoBex.SDK.WindowsClient.Shared;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>
    /// SDK Wrapper for the evrilix WinClient SDK Class 'RecordSet'
    /// </summary>
    [SDKClass()]
    public class RecordSet : COMInstanceObject, IEnumerable<Record>
    {

        /// <summary>
        /// Constructs an instance of SDK Wrapper Class RecordSet
        /// </summary>
        /// <param name="instance">The SDK Wrapper Class Instance</param>
        [SDKIgnore]
        public RecordSet(object instance) : base(instance) { }



        #region Properties
        #region Properties_Public
			
		/// <summary>
		/// Returns whether the current record set has multiple records (true) or not (false).
		/// </summary>
		public bool HasMultipleRecords { get => InvokePropertyGet<bool>();}

			
		/// <summary>
		/// Returns the number of records of the current record set.
		/// </summary>
		public long RecCount { get => InvokePropertyGet<long>();}

			
		/// <summary>
		/// Can be used to sort the record set by a database field that hasn't been created in the mailing list. The index column of the currently active mailing list must be
		/// set to unique (does not apply to the address field). Any other value as in above case 2 has no function (currently).
		/// Return value: <see cref="long"/>
		/// </summary>
		public long SortOrder { get => InvokePropertyGet<long>(); set => InvokePropertySet(value); }

			
		/// <summary>
		/// This property contains the internal name of the view that is linked to this table instance.
		/// </summary>
		public string ViewName { get => InvokePropertyGet<string>();}

		#endregion Properties_Public
		#endregion Properties

        #region Methods
        #region Methods_Public
			
		/// <summary>
		/// Calculates the aggregation values for the specified aggregation columns.
		/// Return value: An instance of the type <see cref="DataItem"/>
		/// </summary>
		/// <param name="aggregationColumnsExpression">Aggregation columns expression (SQL)</param>
		public DataItem CalcAggregationValues(string aggregationColumnsExpression)
		{
            InternalVersion.GuardMethod(12, 0, "CalcAggregationValues");
            return InvokeFunctionGetInstance<DataItem>(aggregationColumnsExpression);
		}

			
		/// <summary>
		/// Creates a copy of the record set.
		/// Return value: An instance of the type <see cref="RecordSet"/>
		/// </summary>
		public RecordSet CreateCopy()
		{
            return InvokeFunctionNoParamGetInstance<RecordSet>();
		}

			
		/// <summary>
		/// Creates a copy of the record set. This method exists only for compatibility reasons. In most cases it will not behave as one might expect it to, use the parameterless implementation of this Method instead
		/// Return value: An instance of the type <see cref="RecordSet"/>
		/// </summary>
		/// <param name="cursorMode">Cursor type, Currently no longer effective</param>

        [Obsolete("Diese Methode ist aus Kompatibilitätsgründen enthalten, siehe die Methode CreateCopy für den empfohlenen Weg")]
        public RecordSet CreateCopy(int cursorMode)
		{
            if (InternalVersion.IsLowerThan(12, 0))
            {
                return InvokeFunctionNoParamGetInstance<RecordSet>();
            }
            return InvokeFunctionGetInstance<RecordSet>(cursorMode);
		}

			
		/// <summary>
		/// <para>Creates a copy of the record set. This method exists only for compatibility reasons. In most cases it will not behave as one might expect it to, use the parameterless implementation of this Method instead</para>
		/// <para>evrilix SDK Version 12 or newer</para>
		/// Return value: An instance of the type <see cref="RecordSet"/>
		/// </summary>
		/// <param name="cursorMode">Cursor type</param>
        public RecordSet CreateCopy(string cursorMode)
		{
            if (InternalVersion.IsLowerThan(12, 0))
            {
                return InvokeFunctionNoParamGetInstance<RecordSet>();
            }
            return InvokeFunctionGetInstance<RecordSet>(cursorMode);
		}

			
		/// <summary>
		/// Returns the current record. The record returned is synchronized with the data source, i.e. using this method ensures that the data presented corresponds to the latest version retrieved from the database.
		/// Return value: An instance of the type <see cref="Record"/>
		/// </summary>
		public Record CurrentRecord { get => InvokeFunctionNoParamGetInstance<Record>();}

			
		/// <summary>
		/// <para>Returns the current record. The data of the record is copied asynchronously when needed, i.e. the record returned is not necessarily synchronized with the data source. Performance is improved if you, for example, evaluate every record in a record set in a loop.</para>
		/// </summary>
		/// <returns>An instance of the type <see cref="Record"/></returns>
        public Record CurrentRecordBuffered { get => InvokeFunctionNoParamGetInstance<Record>();}

		/// <summary>
		/// <para>Returns the current record. The record returned is synchronized with the data source, i.e. using this method ensures that the data presented corresponds to the latest version retrieved from the database.</para>
		/// <para>Use <code>CurrentRecord</code> instead</para>
		/// </summary>
		/// <returns>An instance of the type <see cref="Record"/></returns>
		/// <remarks>Do not use, existing for compatibility reasons</remarks>

        [Obsolete("Diese Eigenschaft ist aus Kompatibilitätsgründen enthalten, siehe die Methode CurrentRecord für den empfohlenen Weg")]
        public Record CurrentRecordSynchronized { get => InvokeFunctionNoParamGetInstance<Record>();}

			
		/// <summary>
		/// Deletes all records of the current record set.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool DeleteAllRecords()
		{
            return InvokeFunctionNoParam<bool>();
		}

			
		/// <summary>
		/// <para>Calls the formula dialog (see the connection variable %formula(...)), where you can create or edit a local formula. The dialog has an integrated search field and can be used as a formula designer. The formula can optionally be flagged to be evaluated by using the current record set (the configuration setting for whether to use the current record set or not also determines if the dialog may be enabled or not).</para>
		/// <para>The returning string can be used with the functions filter() or formula(), see Functions</para>
		/// </summary>
		/// <returns>Return value is a string containing the formula generated or edited in the formula dialog</returns>
		/// <param name="title">Title of the dialog window</param>
		/// <param name="formula">Formula to be edited</param>
		/// <param name="useRealData">If true (non-zero): formula will be evaluated based on the current record (disables parameter allowedResultType when true)</param>
		/// <param name="allowedResultType">Sets the type of result the formula must evaluate to. Can be the combination of any of the following types:
		/// FORMTYPE_STRING (0x01), FORMTYPE_LONG (0x02), FORMTYPE_DOUBLE (0x04), FORMTYPE_BOOL (0x08), FORMTYPE_DATE (0x10)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public string DialogEditFormula(string title, string formula)
		{
            return InvokeFunction<string>(title, formula);
		}
		/// <summary>
		/// <para>Calls the formula dialog (see the connection variable %formula(...)), where you can create or edit a local formula. The dialog has an integrated search field and can be used as a formula designer. The formula can optionally be flagged to be evaluated by using the current record set (the configuration setting for whether to use the current record set or not also determines if the dialog may be enabled or not).</para>
		/// <para>The returning string can be used with the functions filter() or formula(), see Functions</para>
		/// </summary>
		/// <returns>Return value is a string containing the formula generated or edited in the formula dialog</returns>
		/// <param name="title">Title of the dialog window</param>
		/// <param name="formula">Formula to be edited</param>
		/// <param name="useRealData">If true (non-zero): formula will be evaluated based on the current record (disables parameter allowedResultType when true)</param>
		/// <param name="allowedResultType">Sets the type of result the formula must evaluate to. Can be the combination of any of the following types:
		/// FORMTYPE_STRING (0x01), FORMTYPE_LONG (0x02), FORMTYPE_DOUBLE (0x04), FORMTYPE_BOOL (0x08), FORMTYPE_DATE (0x10)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public string DialogEditFormula(string title, string formula, bool useRealData)
		{
            return InvokeFunction<string>(title, formula, useRealData);
		}
		/// <summary>
		/// <para>Calls the formula dialog (see the connection variable %formula(...)), where you can create or edit a local formula. The dialog has an integrated search field and can be used as a formula designer. The formula can optionally be flagged to be evaluated by using the current record set (the configuration setting for whether to use the current record set or not also determines if the dialog may be enabled or not).</para>
		/// <para>The returning string can be used with the functions filter() or formula(), see Functions</para>
		/// </summary>
		/// <returns>Return value is a string containing the formula generated or edited in the formula dialog</returns>
		/// <param name="title">Title of the dialog window</param>
		/// <param name="formula">Formula to be edited</param>
		/// <param name="useRealData">If true (non-zero): formula will be evaluated based on the current record (disables parameter allowedResultType when true)</param>
		/// <param name="allowedResultType">Sets the type of result the formula must evaluate to. Can be the combination of any of the following types:
		/// FORMTYPE_STRING (0x01), FORMTYPE_LONG (0x02), FORMTYPE_DOUBLE (0x04), FORMTYPE_BOOL (0x08), FORMTYPE_DATE (0x10)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public string DialogEditFormula(string title, string formula, bool useRealData, long allowedResultType)
		{
            return InvokeFunction<string>(title, formula, useRealData, allowedResultType);
		}
		/// <summary>
		/// <para>Calls the formula dialog (see the connection variable %formula(...)), where you can create or edit a local formula. The dialog has an integrated search field and can be used as a formula designer. The formula can optionally be flagged to be evaluated by using the current record set (the configuration setting for whether to use the current record set or not also determines if the dialog may be enabled or not).</para>
		/// <para>The returning string can be used with the functions filter() or formula(), see Functions</para>
		/// </summary>
		/// <returns>Return value is a string containing the formula generated or edited in the formula dialog</returns>
		/// <param name="title">Title of the dialog window</param>
		/// <param name="formula">Formula to be edited</param>
		/// <param name="useRealData">If true (non-zero): formula will be evaluated based on the current record (disables parameter allowedResultType when true)</param>
		/// <param name="allowedResultType">Sets the type of result the formula must evaluate to. Can be the combination of any of the following types:
		/// FORMTYPE_STRING (0x01), FORMTYPE_LONG (0x02), FORMTYPE_DOUBLE (0x04), FORMTYPE_BOOL (0x08), FORMTYPE_DATE (0x10)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public string DialogEditFormula(string title, string formula, bool useRealData, long allowedResultType, int parentHandle)
		{
            return InvokeFunction<string>(title, formula, useRealData, allowedResultType, (IntPtr)parentHandle);
		}

			
		/// <summary>
		/// <para>Calls the filter assistant dialog, where you can create an SQL filter in a relatively simple way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
        public string DialogFilterAssistant(string windowTitle, string filterStatementFile)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile);
		}
		/// <summary>
		/// <para>Calls the filter assistant dialog, where you can create an SQL filter in a relatively simple way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
		/// <param name="disableAskString">If true (non-zero) and you define an inputbox in the script code, the dialog will not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. Standard value: 0 (False))</param>
        public string DialogFilterAssistant(string windowTitle, string filterStatementFile, bool disableAskString)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString);
		}
		/// <summary>
		/// <para>Calls the filter assistant dialog, where you can create an SQL filter in a relatively simple way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
		/// <param name="disableAskString">If true (non-zero) and you define an inputbox in the script code, the dialog will not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. Standard value: 0 (False))</param>
        public string DialogFilterAssistant(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, (IntPtr)parentHandle);
		}

			
		/// <summary>
		/// <para>Calls the 'Extended filter criteria' dialog, where you can create an SQL filter in an easy way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
        public string DialogFilterGeneral(string windowTitle, string filterStatementFile)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile);
		}
		/// <summary>
		/// <para>Calls the 'Extended filter criteria' dialog, where you can create an SQL filter in an easy way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
		/// <param name="disableAskString">If true (non-zero) and you define an inputbox in the script code, the dialog will not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. Standard value: 0 (False))</param>
        public string DialogFilterGeneral(string windowTitle, string filterStatementFile, bool disableAskString)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString);
		}
		/// <summary>
		/// <para>Calls the 'Extended filter criteria' dialog, where you can create an SQL filter in an easy way.</para>
		/// </summary>
		/// <param name="windowTitle">Window title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, chose a .wsql as the file extension)</param>
		/// <param name="disableAskString">If true (non-zero) and you define an inputbox in the script code, the dialog will not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. Standard value: 0 (False))</param>
        public string DialogFilterGeneral(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, (IntPtr)parentHandle);
		}

			
		/// <summary>
		/// Calls the filter by SQL dialog, where you can create an SQL filter with InfoApplicationSelect().
		/// </summary>
		/// <param name="windowTitle">Title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, choose a .wsql as the file extension)</param>
        public string DialogFilterSQLQuery(string windowTitle, string filterStatementFile)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile);
		}
		/// <summary>
		/// Calls the filter by SQL dialog, where you can create an SQL filter with InfoApplicationSelect().
		/// </summary>
		/// <param name="windowTitle">Title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, choose a .wsql as the file extension)</param>
		/// <param name="disableAskString">if true (nonzero) and you define an inputbox in the script code, the dialog does not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. The default value is 0 (false))</param>
        public string DialogFilterSQLQuery(string windowTitle, string filterStatementFile, bool disableAskString)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString);
		}
		/// <summary>
		/// Calls the filter by SQL dialog, where you can create an SQL filter with InfoApplicationSelect().
		/// </summary>
		/// <param name="windowTitle">Title of the dialog window</param>
		/// <param name="filterStatementFile">Full path for the file to be generated by the dialog (the full path including the file name, choose a .wsql as the file extension)</param>
		/// <param name="disableAskString">if true (nonzero) and you define an inputbox in the script code, the dialog does not appear while creating the filter string. Otherwise the dialog appears regardless. (This parameter is based on the assumption that the filter is executed at a later time. Normally, if you define an inputbox in the script code the dialog is meant to appear. The default value is 0 (false))</param>
        public string DialogFilterSQLQuery(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle)
		{
            return InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, (IntPtr)parentHandle);
		}

			
		/// <summary>
		/// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
		/// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
		/// Return value: An instance of the type <see cref="Record"/>
		/// </summary>
		/// <param name="windowTitle">Title of the dialog window</param>
        public Record DialogSelectRecord(string windowTitle)
        {
            return InvokeFunctionGetInstance<Record>(windowTitle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
        /// Return value: An instance of the type <see cref="Record"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file (using this in combination with "promptDetails": evrilix CRM displays a question at the bottom right of the selection window. The rtf text file must begin with '{rtf1'.</param>
		/// <param name="promptDetails">Body rtf text file</param>
        public Record DialogSelectRecord(string windowTitle, string promptHeadline, string promptDetails)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<Record>(windowTitle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
        /// Return value: An instance of the type <see cref="Record"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
        public Record DialogSelectRecord(string windowTitle, bool allowUserDefinedSortOrder)
        {
            return InvokeFunctionGetInstance<Record>(windowTitle, allowUserDefinedSortOrder);
        }
        /// <summary>
        /// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
        /// Return value: An instance of the type <see cref="Record"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file (using this in combination with "promptDetails": evrilix CRM displays a question at the bottom right of the selection window. The rtf text file must begin with '{rtf1'.</param>
		/// <param name="promptDetails">Body rtf text file</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
        public Record DialogSelectRecord(string windowTitle, string promptHeadline, string promptDetails, bool allowUserDefinedSortOrder)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<Record>(windowTitle, allowUserDefinedSortOrder);
        }
        /// <summary>
        /// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
        /// Return value: An instance of the type <see cref="Record"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public Record DialogSelectRecord(string windowTitle, bool allowUserDefinedSortOrder, int parentHandle)
        {
            return InvokeFunctionGetInstance<Record>(windowTitle, allowUserDefinedSortOrder, (IntPtr)parentHandle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select one record of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no active filter).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects.</para>
        /// Return value: An instance of the type <see cref="Record"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file (using this in combination with "promptDetails": evrilix CRM displays a question at the bottom right of the selection window. The rtf text file must begin with '{rtf1'.</param>
		/// <param name="promptDetails">Body rtf text file</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
		/// <param name="parentHandle">The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public Record DialogSelectRecord(string windowTitle, string promptHeadline, string promptDetails, bool allowUserDefinedSortOrder, int parentHandle)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<Record>(windowTitle, allowUserDefinedSortOrder, (IntPtr)parentHandle);
        }

			
		/// <summary>
		/// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
		/// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
		/// Return value: An instance of the type <see cref="RecordSet"/>
		/// </summary>
		/// <param name="windowTitle">Title of the dialog window</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle)
        {
            return InvokeFunctionGetInstance<RecordSet>(windowTitle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
        /// Return value: An instance of the type <see cref="RecordSet"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file </param>
		/// <param name="promptDetails">Body rtf text file</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle, string promptHeadline, string promptDetails)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<RecordSet>(windowTitle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
        /// Return value: An instance of the type <see cref="RecordSet"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle, bool allowUserDefinedSortOrder)
        {
            return InvokeFunctionGetInstance<RecordSet>(windowTitle, allowUserDefinedSortOrder);
        }
        /// <summary>
        /// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
        /// Return value: An instance of the type <see cref="RecordSet"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file</param>
		/// <param name="promptDetails">Body rtf text file</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle, string promptHeadline, string promptDetails, bool allowUserDefinedSortOrder)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<RecordSet>(windowTitle, allowUserDefinedSortOrder);
        }
        /// <summary>
        /// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
        /// Return value: An instance of the type <see cref="RecordSet"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
		/// <param name="parentHandle">Up until Version 11: Has no effect; Version 12 or newer: The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle, bool allowUserDefinedSortOrder, int parentHandle)
        {
            return InvokeFunctionGetInstance<RecordSet>(windowTitle, allowUserDefinedSortOrder, (IntPtr)parentHandle);
        }
        /// <summary>
        /// <para>Calls the search dialog to select records of the mailing list. The search dialog allows you to sort the selection and/or use a manual filter (selection criteria). If you open the search dialog for the first time, it displays all records (no filter has been set).</para>
        /// <para>The dialog is modal (meaning the parent window will be disabled while the dialog is open). The dialog is more or less identical to the one the user gets when using the ribbon search or the button 'Search in the current record set' in the projects. RecordSet objects are returned from a DialogSelectRecordMultiple method call, but they can also be used as parameters where the method definition demands it.</para>
        /// Return value: An instance of the type <see cref="RecordSet"/>
        /// </summary>
        /// <param name="windowTitle">Title of the dialog window</param>
        /// <param name="promptHeadline">Headline rtf text file</param>
		/// <param name="promptDetails">Body rtf text file</param>
        /// <param name="allowUserDefinedSortOrder">If false, the record is chosen via its primary key, no matter which record has been chosen by the user (Standard value: true)</param>
		/// <param name="parentHandle">Up until Version 11: Has no effect; Version 12 or newer: The dialog will be modal (meaning the parent window will be disabled while the dialog is open) to an HWND as in the handle of the parent window</param>
        public RecordSet DialogSelectRecordMultiple(string windowTitle, string promptHeadline, string promptDetails, bool allowUserDefinedSortOrder, int parentHandle)
        {
            windowTitle = $"{windowTitle}\n{promptHeadline}\n{promptDetails}";
            return InvokeFunctionGetInstance<RecordSet>(windowTitle, allowUserDefinedSortOrder, (IntPtr)parentHandle);
        }

			
		/// <summary>
		/// Executes an instant report from the current document with the information of the current record. The report will be executed and previewed maximized.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="name">Name of the instant report as defined in the project</param>
        public bool ExecuteInstantReportByName(string name)
		{
            return InvokeFunction<bool>(name);
		}

			
		/// <summary>
		/// Exports the current record set with the exporter given in the parameter. Exported data is the current record set including the manual filter that has been set in the current client.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="format">Format name (that means the designation of the format) of the exporter/importer must be used here</param>
        public bool Export(string format)
		{
            return InvokeFunction<bool>(format);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1)
		{
            return InvokeFunction<bool>(recordId, fieldContent1);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent2">Field content as specified in the setting match key 2</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent3">Field content as specified in the setting match key 3</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent4">Field content as specified in the setting match key 4</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent5">Field content as specified in the setting match key 5</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4, string fieldContent5)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent6">Field content as specified in the setting match key 6</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4, string fieldContent5, string fieldContent6)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent7">Field content as specified in the setting match key 7</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4, string fieldContent5, string fieldContent6, string fieldContent7)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6, fieldContent7);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.</para>
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
		/// <param name="fieldContent8">Field content as specified in the setting match key 8</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4, string fieldContent5, string fieldContent6, string fieldContent7, string fieldContent8)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6, fieldContent7, fieldContent8);
		}
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set on match keys and selects the next record that seems to be a possible duplicate according to the settings in Project design > Dialog Duplicate record search. Version 10 or newer: call "client.Document.DoAsyncActionClose(BCHyperLinkType.BCHyperLinkTypeClose , 0);" after executing the YAHAC action.
		/// </summary>
		/// <returns>Return value is false if there are no duplicates found</returns>
		/// <param name="recordId">Record ID. The found record must not match this value in order to be accepted as possible duplicate.</param>
		/// <param name="fieldContent1">Field content as specified in the setting match key 1</param>
        public bool FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2, string fieldContent3, string fieldContent4, string fieldContent5, string fieldContent6, string fieldContent7, string fieldContent8, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6, fieldContent7, fieldContent8, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set and selects the next record that matches the selection criteria, i.e. the record last selected in the record set whose relevant field matches to a specified email address.</para>
		/// </summary>
		/// <returns>Return value is false if there is no matching record</returns>
		/// <param name="email">Email address</param>
		/// <param name="reduceMail">If true (non-zero), parts of the email addresses in the data to match the email addresses to that are to be searched will be reduced for a successful match</param>
        public bool FindRecordByEmail(string email, bool reduceMail)
		{
            return InvokeFunction<bool>(email, reduceMail);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set and selects the next record that matches the selection criteria, i.e. the record last selected in the record set whose relevant field matches to a specified email address.</para>
		/// </summary>
		/// <returns>Return value is false if there is no matching record</returns>
		/// <param name="email">Email address</param>
		/// <param name="reduceMail">If true (non-zero), parts of the email addresses in the data to match the email addresses to that are to be searched will be reduced for a successful match</param>
        public bool FindRecordByEmail(string email, bool reduceMail, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(email, reduceMail, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set and selects the next record that matches the selection criteria, i.e. selects the record whose field for phone type 1 matches a specified phone number, even on matching phone number parts.</para>
		/// </summary>
		/// <returns>Return value is false if there is no matching record</returns>
		/// <param name="phoneNo">Phone number to be selected</param>
		/// <param name="reducePhoneNo">If true (non-zero), evrilix CRM will also select a record if the phone number matchs partly (with the exception of the very last digits of the phone number); if false (zero), evrilix CRM will only select a record if the phone number matches the phone number of a record exactly</param>
        public bool FindRecordByPhoneNumber(string phoneNo, bool reducePhoneNo)
		{
            return InvokeFunction<bool>(phoneNo, reducePhoneNo);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set and selects the next record that matches the selection criteria, i.e. selects the record whose field for phone type 1 matches a specified phone number, even on matching phone number parts.</para>
		/// </summary>
		/// <returns>Return value is false if there is no matching record</returns>
		/// <param name="phoneNo">Phone number to be selected</param>
		/// <param name="reducePhoneNo">If true (non-zero), evrilix CRM will also select a record if the phone number matchs partly (with the exception of the very last digits of the phone number); if false (zero), evrilix CRM will only select a record if the phone number matches the phone number of a record exactly</param>
        public bool FindRecordByPhoneNumber(string phoneNo, bool reducePhoneNo, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(phoneNo, reducePhoneNo, useCurrentQuery);
		}

			
		/// <summary>
		/// Imports data with the given importer into evrilix CRM data base. For imports you can use csv format or the Outlook Import with the corresponding format names as a parameter. The format names must be exact, there might multiple formats be available depending on the file type.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="format">Format name (that means the designation of the format) of the exporter/importer must be used here</param>
        public bool Import(string format)
		{
            return InvokeFunction<bool>(format);
		}

			
		/// <summary>
		/// Sets the cursor (record pointer) to the first record of the current record set. If the record set is empty the return value is false (=0) else true (=1).
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool MoveFirst()
		{
            return InvokeFunctionNoParam<bool>();
		}

			
		/// <summary>
		/// Sets the cursor (record pointer) to the last record of the current record set. If the record set is empty the return value is false (=0) else true (=1).
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool MoveLast()
		{
            return InvokeFunctionNoParam<bool>();
		}

			
		/// <summary>
		/// Sets the cursor (record pointer) to the next record of the current record set. If there is not a next record or if the record set is empty the return value is false (=0) else true (=1). If the current record is the last record in the record set an MoveNext() command will cause an error.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool MoveNext()
		{
            return InvokeFunctionNoParam<bool>();
		}

			
		/// <summary>
		/// Sets the cursor (record pointer) to the previous record of the current record set. If there is not a previous record or if the record set is empty the return value is false (=0) else true (=1). If the current record is the first record in the record the MovePrevious() command will cause an error.
		/// Return value: <see cref="bool"/>
		/// </summary>
		public bool MovePrevious()
		{
            return InvokeFunctionNoParam<bool>();
		}

			
		/// <summary>
		/// Create an empty record object with the correct format.
		/// Return value: An instance of the type <see cref="Record"/>
		/// </summary>
		public Record NewRecord()
		{
            return InvokeFunctionNoParamGetInstance<Record>();
		}

			
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the card format chosen. For print command specification see connection variable %print(...).</para>
		/// </summary>
		/// <returns>Return value is -1 if card print was canceled or 1 if card print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Card file with complete path (optional, if empty the current editor card is taken)</param>
		/// <param name="silent">If true (non-zero) or the parameter is missing, no print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintCard(string media, string fileName, bool silent, bool range, string outputFileName)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the card format chosen. For print command specification see connection variable %print(...).</para>
		/// </summary>
		/// <returns>Return value is -1 if card print was canceled or 1 if card print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Card file with complete path (optional, if empty the current editor card is taken)</param>
		/// <param name="silent">If true (non-zero) or the parameter is missing, no print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintCard(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName, useModalPreviewWindow);
		}

			
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the label format chosen. For print command specification see connection variable %print(...).</para>
		/// </summary>
		/// <returns>Return value is -1 if label print was canceled or 1 if label print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Label file with full path (optional, if empty the current editor label is taken)</param>
		/// <param name="silent">If true (non-zero) or the parameter is missing, no print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintLabel(string media, string fileName, bool silent, bool range, string outputFileName)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the label format chosen. For print command specification see connection variable %print(...).</para>
		/// </summary>
		/// <returns>Return value is -1 if label print was canceled or 1 if label print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Label file with full path (optional, if empty the current editor label is taken)</param>
		/// <param name="silent">If true (non-zero) or the parameter is missing, no print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintLabel(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName, useModalPreviewWindow);
		}

			
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the report format chosen. For print command specification see connection variable %print(...).</para>
		/// <para>Currently the Printing subsystem is based on the evrilix List & Label - the specific functionality of that is described in the online help of List & Label.</para>
		/// </summary>
		/// <returns>Return value is -1 if report print was canceled or 1 if report print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Report file with complete path (optional, if empty the current editor report is taken).
		/// Unfortunately the parameter might interfere with media, if only one file name is set and you want to print for multiple media (that means medium 01 = printer, 02 = cm_intlaxy). Solution: Set a None Media "|" and add a car print with the range "l" Actually this is a evrilix List & Label Print. Better Solution: Add a date, where you store the lable/card/report file names for the media and override them at print time.</param>
		/// <param name="silent">if true (nonzero) or the parameter is missing, no list and label print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintReport(string media, string fileName, bool silent, bool range, string outputFileName)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter and the report format chosen. For print command specification see connection variable %print(...).</para>
		/// <para>Currently the Printing subsystem is based on the evrilix List & Label - the specific functionality of that is described in the online help of List & Label.</para>
		/// </summary>
		/// <returns>Return value is -1 if report print was canceled or 1 if report print was executed</returns>
		/// <param name="media">Short name of the printer, fax, or another medium, see also connection variable %printmedium(...) with command 'getmedia' or chapter Media Selection (Reference). If multiple media are supposed to be used, use a character as a delimiter and put the media short names into one string.</param>
		/// <param name="fileName">Report file with complete path (optional, if empty the current editor report is taken).
		/// Unfortunately the parameter might interfere with media, if only one file name is set and you want to print for multiple media (that means medium 01 = printer, 02 = cm_intlaxy). Solution: Set a None Media "|" and add a car print with the range "l" Actually this is a evrilix List & Label Print. Better Solution: Add a date, where you store the lable/card/report file names for the media and override them at print time.</param>
		/// <param name="silent">if true (nonzero) or the parameter is missing, no list and label print dialog is displayed. Otherwise the print dialog is displayed which allows settings like number of copies, selecting a printer, setting the paper tray and orientation (the dialog does not allow to specify paper size which is a setting of the printer driver itself)</param>
		/// <param name="range">If true (non-zero), prints only the current record; if false (zero) or parameter missing, prints the complete record set</param>
		/// <param name="outputFileName">Output file name</param>
        public bool PrintReport(string media, string fileName, bool silent, bool range, string outputFileName, bool useModalPreviewWindow)
		{
            return InvokeFunction<bool>(media, fileName, silent, range, outputFileName, useModalPreviewWindow);
		}

			
		/// <summary>
		/// <para>The function counts the number of records with no geo coordinates in a geo address column (this geo address column and it's address has to be activated in Project design > Contact management > Internal data> Characteristics of address fields).</para>
		/// </summary>
		/// <param name="aliasName">alias name of the address column</param>
        public long RecCountWithoutGeoCoordinates(string aliasName)
		{
            return InvokeFunction<long>(aliasName);
		}

			
		/// <summary>
		/// <para>Performs a relational append operation of the current Record to the current RecordSet.</para>
		/// <para>Note, that the "append" operation will perform the same "cascade update" action as in the UI; even if the defined "fallback behavior" is set to "Do not update" </para>
		/// <para>Note, that the append operation will "re-query" the RecordSet!</para>
		/// </summary>
		/// <returns>Return value is true if the Append operation was successfull; false otherwise</returns>
		/// <param name="name">Name of the Relation / Comlink</param>
        public bool RelationalAppend(string name)
		{
            return InvokeFunction<bool>(name);
		}

			
		/// <summary>
		/// <para>Performs a relational append operation of the current Record to the current RecordSet, using the specified relation.</para>
		/// <para>Note, that the "append" operation will perform the same "cascade update" action as in the UI; even if the defined "fallback behavior" is set to "Do not update" </para>
		/// <para>Note, that the append operation will "re-query" the RecordSet!</para>
		/// </summary>
		/// <returns>Return value is true if the Append operation was successfull; false otherwise</returns>
		/// <param name="relation">The relation that is used for appending</param>
		/// <param name="parameter">parameter of the relation</param>
        public bool RelationalAppendDirect(Relation relation, string parameter)
		{
            return InvokeFunction<bool>(relation.COMInstance, parameter);
		}

			
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter directly to the setup template and performs a bulk mailing for the templates. This method is always executed in silent mode, i.e. no dialogs are opened, dialog setup values are used. Tag file (txt file as a parameter) records that were not successfully sent are marked with an error message.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="templatePath">Setup template with complete path</param>
		/// <param name="errorTagFilePath">Tag file is stored if mail could not be successfully sent. Full path must be stated. No extension has to be stated, evrilix CRM automatically stores the file as txt file.</param>
        public bool SendBulkMail(string templatePath, string errorTagFilePath)
		{
            return InvokeFunction<bool>(templatePath, errorTagFilePath);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter directly to the setup template and performs a bulk mailing for the templates. This method is always executed in silent mode, i.e. no dialogs are opened, dialog setup values are used. Tag file (txt file as a parameter) records that were not successfully sent are marked with an error message.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="templatePath">Setup template with complete path</param>
		/// <param name="errorTagFilePath">Tag file is stored if mail could not be successfully sent. Full path must be stated. No extension has to be stated, evrilix CRM automatically stores the file as txt file.</param>
		/// <param name="silent">Parameter is ignored</param>
        public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent)
		{
            return InvokeFunction<bool>(templatePath, errorTagFilePath, silent);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter directly to the setup template and performs a bulk mailing for the templates. This method is always executed in silent mode, i.e. no dialogs are opened, dialog setup values are used. Tag file (txt file as a parameter) records that were not successfully sent are marked with an error message.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="templatePath">Setup template with complete path</param>
		/// <param name="errorTagFilePath">Tag file is stored if mail could not be successfully sent. Full path must be stated. No extension has to be stated, evrilix CRM automatically stores the file as txt file.</param>
		/// <param name="silent">Parameter is ignored</param>
		/// <param name="tagFileRecordsSuccessfullySent">Tag file that marks records that have been sent successfully; if nothing specified, no tag file is created</param>
        public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent, string tagFileRecordsSuccessfullySent)
		{
            return InvokeFunction<bool>(templatePath, errorTagFilePath, silent, tagFileRecordsSuccessfullySent);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter directly to the setup template and performs a bulk mailing for the templates. This method is always executed in silent mode, i.e. no dialogs are opened, dialog setup values are used. Tag file (txt file as a parameter) records that were not successfully sent are marked with an error message.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="templatePath">Setup template with complete path</param>
		/// <param name="errorTagFilePath">Tag file is stored if mail could not be successfully sent. Full path must be stated. No extension has to be stated, evrilix CRM automatically stores the file as txt file.</param>
		/// <param name="silent">Parameter is ignored</param>
		/// <param name="tagFileRecordsSuccessfullySent">Tag file that marks records that have been sent successfully; if nothing specified, no tag file is created</param>
        public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent, string tagFileRecordsSuccessfullySent, string attachmentFiles)
		{
            return InvokeFunction<bool>(templatePath, errorTagFilePath, silent, tagFileRecordsSuccessfullySent, attachmentFiles);
		}
		/// <summary>
		/// <para>Prints the data of the current mailing list with the current filter directly to the setup template and performs a bulk mailing for the templates. This method is always executed in silent mode, i.e. no dialogs are opened, dialog setup values are used. Tag file (txt file as a parameter) records that were not successfully sent are marked with an error message.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="templatePath">Setup template with complete path</param>
		/// <param name="errorTagFilePath">Tag file is stored if mail could not be successfully sent. Full path must be stated. No extension has to be stated, evrilix CRM automatically stores the file as txt file.</param>
		/// <param name="silent">Parameter is ignored</param>
		/// <param name="tagFileRecordsSuccessfullySent">Tag file that marks records that have been sent successfully; if nothing specified, no tag file is created</param>
        public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent, string tagFileRecordsSuccessfullySent, string attachmentFiles, bool showDialog)
		{
            return InvokeFunction<bool>(templatePath, errorTagFilePath, silent, tagFileRecordsSuccessfullySent, attachmentFiles, showDialog);
		}

			
		/// <summary>
		/// <para>Calls the Mailing editor, where you can edit, save, discard or send an email. In the dialog all required fields (sender, receiver, subject, contents etc.) are predefined automatically.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful, -1 if a parameter has been set incorrectly or 0 for other errors</returns>
		/// <param name="address">Destination address. Checks for address being a valid email address unless there are semicolons in it (in which case the address is considered to being part of a multiple address list).</param>
		/// <param name="subject">Subject line. It is recommended to use ANSI character set for this parameter.</param>
		/// <param name="contents">Message text. It is recommended to use an HTML string here - no RTF format.</param>
        public bool SendMailDialog(string address, string subject, string contents)
		{
            return InvokeFunction<bool>(address, subject, contents);
		}
		/// <summary>
		/// <para>Calls the Mailing editor, where you can edit, save, discard or send an email. In the dialog all required fields (sender, receiver, subject, contents etc.) are predefined automatically.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful, -1 if a parameter has been set incorrectly or 0 for other errors</returns>
		/// <param name="address">Destination address. Checks for address being a valid email address unless there are semicolons in it (in which case the address is considered to being part of a multiple address list).</param>
		/// <param name="subject">Subject line. It is recommended to use ANSI character set for this parameter.</param>
		/// <param name="contents">Message text. It is recommended to use an HTML string here - no RTF format.</param>
		/// <param name="files">Attachments</param>
        public bool SendMailDialog(string address, string subject, string contents, string files)
		{
            return InvokeFunction<bool>(address, subject, contents, files);
		}

			
		/// <summary>
		/// <para>This method should not be used anymore - use SendMailDialog instead</para>
		/// <para>Calls the Mailing editor, where you can edit, save, discard or send an email. In the dialog all required fields (sender, receiver, subject, contents etc.) are predefined automatically.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful, -1 if a parameter has been set incorrectly or 0 for other errors</returns>
		/// <param name="address">Destination address. Checks for address being a valid email address unless there are semicolons in it (in which case the address is considered to being part of a multiple address list).</param>
		/// <param name="subject">Subject line. It is recommended to use ANSI character set for this parameter.</param>
		/// <param name="contents">Message text. It is recommended to use an HTML string here - no RTF format.</param>
		/// <param name="files">Attachments</param>
		/// <param name="showDialog">Obsolete; is ignored</param>
        public bool SendMAPIMail(string address, string subject, string contents, string files, long showDialog)
		{
            return InvokeFunction<bool>(address, subject, contents, files, showDialog);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a manual filter contents. The manual filter can be created with setup features, see creating a manual filter or by entering a valid filter into the parameter.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="filterContents">File path of the filter contents file</param>
        public bool SetFilter(string filterContents)
		{
            return InvokeFunction<bool>(filterContents);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a manual filter contents. The manual filter can be created with setup features, see creating a manual filter or by entering a valid filter into the parameter.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="filterContents">File path of the filter contents file</param>
        public bool SetFilter(string filterContents, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(filterContents, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a filter contents and a search mode.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="filterContents">File path of the filter contents file</param>
		/// <param name="searchType">Search type, see table below</param>
		/// <param name="caseSensitive">If true (non-zero), the search is case sensitive, i.e. if a "b" has been searched for no "B" will be selected, if false (zero), the search is not case sensitive</param>
        public bool SetFilterByCurrentSortOrder(string filterContents, long searchType, long caseSensitive)
		{
            return InvokeFunction<bool>(filterContents, searchType, caseSensitive);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a filter contents and a search mode.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="filterContents">File path of the filter contents file</param>
		/// <param name="searchType">Search type, see table below</param>
		/// <param name="caseSensitive">If true (non-zero), the search is case sensitive, i.e. if a "b" has been searched for no "B" will be selected, if false (zero), the search is not case sensitive</param>
        public bool SetFilterByCurrentSortOrder(string filterContents, long searchType, long caseSensitive, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(filterContents, searchType, caseSensitive, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a filter contents, a search mode and a field name so you can filter for one special database column. If the parameter 'fieldName' (where you name the database column for filtering) is empty the search mode restores to 'Automatically', i.e. the column that has been sorted last will be taken for filtering.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="fieldName">Field name of the field that should be used for filtering, if empty the manual filter setting 'Automatically' is used</param>
		/// <param name="contents">File path of the filter contents file</param>
		/// <param name="searchType">Search type, see table below</param>
		/// <param name="caseSensitive">If true (non-zero), the search is case sensitive, i.e. if a "b" has been searched for no "B" will be selected, if false (zero), the search is not case sensitive</param>
        public bool SetFilterByFieldName(string fieldName, string contents, long searchType, long caseSensitive)
		{
            return InvokeFunction<bool>(fieldName, contents, searchType, caseSensitive);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a filter contents, a search mode and a field name so you can filter for one special database column. If the parameter 'fieldName' (where you name the database column for filtering) is empty the search mode restores to 'Automatically', i.e. the column that has been sorted last will be taken for filtering.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="fieldName">Field name of the field that should be used for filtering, if empty the manual filter setting 'Automatically' is used</param>
		/// <param name="contents">File path of the filter contents file</param>
		/// <param name="searchType">Search type, see table below</param>
		/// <param name="caseSensitive">If true (non-zero), the search is case sensitive, i.e. if a "b" has been searched for no "B" will be selected, if false (zero), the search is not case sensitive</param>
        public bool SetFilterByFieldName(string fieldName, string contents, long searchType, long caseSensitive, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(fieldName, contents, searchType, caseSensitive, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) to one or more records that match the specified geographical criteria.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen, otherwise return value is true</returns>
		/// <param name="geoFilterType">Filter type. Set to 0 for a filter in the area, 1 for a filter in the area with a maximum distance</param>
		/// <param name="filterOperation">Filter type. Set to 0 to replace the current filter , 1 to add to the current filter, 2 to remove results from the current filter</param>
		/// <param name="uncodedRecordAction">How to treat records that have been geocoded: 0 = Do not include uncoded records in the results, 1 = Include records of uncoded addresses</param>
		/// <param name="multipleResultAction">What to do if multiple geocodings were done: 0 = AutoSelect and use the most exact one (highest rated position between all results), 1 = Use all returned results, means all areas</param>
		/// <param name="aliasName">Alias name of the address type</param>
		/// <param name="address">Search address; this can be an address string (will be run through the currently set geocoding engine, see ribbon/toolbar Geocode) or a geo reference object from another search</param>
		/// <param name="distance">Maximum distance for area search</param>
        public bool SetFilterByGeo(long geoFilterType, long filterOperation, long uncodedRecordAction, long multipleResultAction, string aliasName, string address, long distance)
		{
            return InvokeFunction<bool>(geoFilterType, filterOperation, uncodedRecordAction, multipleResultAction, aliasName, address, distance);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) to one or more records that match the specified geographical criteria.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen, otherwise return value is true</returns>
		/// <param name="geoFilterType">Filter type. Set to 0 for a filter in the area, 1 for a filter in the area with a maximum distance</param>
		/// <param name="filterOperation">Filter type. Set to 0 to replace the current filter , 1 to add to the current filter, 2 to remove results from the current filter</param>
		/// <param name="uncodedRecordAction">How to treat records that have been geocoded: 0 = Do not include uncoded records in the results, 1 = Include records of uncoded addresses</param>
		/// <param name="multipleResultAction">What to do if multiple geocodings were done: 0 = AutoSelect and use the most exact one (highest rated position between all results), 1 = Use all returned results, means all areas</param>
		/// <param name="aliasName">Alias name of the address type</param>
		/// <param name="address">Search address; this can be an address string (will be run through the currently set geocoding engine, see ribbon/toolbar Geocode) or a geo reference object from another search</param>
		/// <param name="distance">Maximum distance for area search</param>
        public bool SetFilterByGeo(long geoFilterType, long filterOperation, long uncodedRecordAction, long multipleResultAction, string aliasName, string address, long distance, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(geoFilterType, filterOperation, uncodedRecordAction, multipleResultAction, aliasName, address, distance, useCurrentQuery);
		}

			
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set with a manual filter that is stored in evrilix CRM.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="name">Name of the filter as stored in evrilix CRM, only the filter name is specified, no path details necessary.</param>
        public bool SetFilterByName(string name)
		{
            return InvokeFunction<bool>(name);
		}
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set with a manual filter that is stored in evrilix CRM.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="name">Name of the filter as stored in evrilix CRM, only the filter name is specified, no path details necessary.</param>
        public bool SetFilterByName(string name, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(name, useCurrentQuery);
		}

			
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set with a primary key contents.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="primaryKeyContent">Primary key contents</param>
        public bool SetFilterByPrimaryKey(string primaryKeyContent)
		{
            return InvokeFunction<bool>(primaryKeyContent);
		}

			
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a tag file selection.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="tagFileName">Tag file name</param>
        public bool SetFilterByTagFile(string tagFileName)
		{
            return InvokeFunction<bool>(tagFileName);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a tag file selection.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="tagFileName">Tag file name</param>
        public bool SetFilterByTagFile(string tagFileName, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(tagFileName, useCurrentQuery);
		}
		/// <summary>
		/// <para>Sets a filter (and synchronizes) for the current record set with a tag file selection.</para>
		/// </summary>
		/// <returns>Return value is false if nothing has been chosen for the record set according to the filter criteria, otherwise return value is true</returns>
		/// <param name="tagFileName">Tag file name</param>
		/// <param name="manFltCombineOption">Determines how to treat any existing manual filter: 0 = work with the existing and add the tag file selection to it (chosen tag file selection AND manual filter), 1 = remove the selection based on the tag file from the manual filter (existing manual filter AND NOT tag file), 2 = delete the existing base search criteria and rebuild the base criteria to the chosen tag file name</param>
        public bool SetFilterByTagFile(string tagFileName, bool useCurrentQuery, long manFltCombineOption)
		{
            return InvokeFunction<bool>(tagFileName, useCurrentQuery, manFltCombineOption);
		}

			
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set with a direct SQL query.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="sqlQuery">SQL query. If there is a reference to columns of another view, make sure that this view is joined with the original view. To ensure this, a reference to this view must exist within the master view</param>
        public bool SetFilterDirectSQL(string sqlQuery)
		{
            return InvokeFunction<bool>(sqlQuery);
		}
		/// <summary>
		/// Sets a filter (and synchronizes) for the current record set with a direct SQL query.
		/// Return value: <see cref="bool"/>
		/// </summary>
		/// <param name="sqlQuery">SQL query. If there is a reference to columns of another view, make sure that this view is joined with the original view. To ensure this, a reference to this view must exist within the master view</param>
        public bool SetFilterDirectSQL(string sqlQuery, bool useCurrentQuery)
		{
            return InvokeFunction<bool>(sqlQuery, useCurrentQuery);
		}

			
		/// <summary>
		/// <para>This method synchronizes the data of the current record set, that is after calling this method the data will be up to date with the database.</para>
		/// </summary>
		/// <returns>Return value is 1 if execution was successful</returns>
		/// <param name="format">Format name (that means the designation of the format) of the exporter/importer must be used here</param>
        public bool Synchronize(string format)
		{
            return InvokeFunction<bool>(format);
		}

		#endregion Methods_Public
        #endregion Methods


		#region Iterator
		/// <summary>
		/// Gets an <see cref="IEnumerator{T}"/> helping to iterate over the <see cref="RecordSet"/>
		/// </summary>
		public IEnumerator<Record> GetEnumerator()
        {
            if (!MoveFirst())
            {
                yield break;
            }
            do
            {
                yield return CurrentRecord;
            } while (MoveNext());
            MoveFirst();
        }

        /// <summary>
        /// Gets an <see cref="IEnumerator{T}"/> helping to iterate over the <see cref="RecordSet"/>
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion Iterator
    }
}
