using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Extensions;
using Microsoft.ClearScript.JavaScript;
using Serilog;
using Serilog.Context;
using System;
using System.Linq;

namespace dravoBex.SDK.WindowsClient.v13 {
	/// <summary>Represents a single record in <see cref="recordSet">recordSet</see>.</summary>
	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class Record : COMInstanceObject {

		[SDKIgnore]
		public Record(object instance) : base(instance) { }

		#region Properties
		/// <summary>Determines whether the record can be deleted by the current user.</summary>
		/// <remarks>If the method returns <c>true</c>, the user is allowed to delete the record, otherwise, he is not allowed to delete the record.</remarks>
		public bool Deletable {
			get {
				return InvokePropertyGet<bool>();
			}
		}

		/// <summary>Determines whether the record can be modified by the current user.</summary>
		/// <remarks>If the method returns <c>true</c>, the user is allowed to change the record, otherwise, he is not allowed to change the record.</remarks>
		public bool Editable {
			get {
				return InvokePropertyGet<bool>();
			}
		}
		#endregion
		#region Functions
		public bool AddToBlacklist(string fieldName) {
			return InvokeFunction<bool>(fieldName);
		}

		public bool AddToFavorites() {
			return InvokeFunctionNoParam<bool>();
		}

		public bool AddToHistory() {
			return InvokeFunctionNoParam<bool>();
		}

		public bool AddToPhoneManager(string fieldName) {
			return InvokeFunction<bool>(fieldName);
		}

		public bool Delete() {
			return InvokeFunctionNoParam<bool>();
		}


		public bool DialNumber(string fieldName) {
			return InvokeFunction<bool>(fieldName);
		}

		public string GetContentsByFormula(string formula) {
			return InvokeFunction<string>(formula);
		}

		///<param name="name">name of a valid field in the active record - string</param>
		public string GetContentsByName(string name) {
			return InvokeFunction<string>(name);
		}

		///<param name="file">string specifies the file, into which the content is to be stored.
		///  When committing the file name, please make sure you provide the full path name to the save location.
		/// </param>
		/// <param name="name">Content type is "Binary".</param>
		public bool GetContentsByNameToFile(string name, string file) {
			return InvokeFunction<bool>(name, file);
		}
		
		public object GetContentsValueByFormula(string formula) {
			return InvokeFunction<object>(formula).ToJsCompatibleObject();
		}

		/// <param name="fieldName">name of a valid field in the active record.</param>
		/// <returns>returns field content as <see cref="bool">Boolean</see>, <see cref="byte">Byte</see>, <see cref="DateTime">Date</see>, <see cref="double">Double</see> , <see cref="int">Int</see> , <see cref="string">String</see> or <see cref="Variant">Variant</see> type</returns>
		public object GetContentsValueByName(string fieldName) {
			return InvokeFunction<object>(fieldName).ToJsCompatibleObject();
		}
		
		///<returns>Returns the name of the record to go with the current context. if no <see cref="recordSet"/> or no record is open, an empty string ("") is returned.</returns>
		public string GetRecordRefDescription() {
			return InvokeFunctionNoParam<string>();
		}

		///<summary>Returns a <see cref="RecordSet"/> object that points to all records that are assigned to the active record by a <see cref="Relation">relation</see>. The records can be browsed and searched with this object.</summary>
		///<remarks>
		/// <para>The edit mode is initially activated. However, if the edit mode is activated, this mode switches to read mode or append mode, because within these objects the read only exists only a valid record.</para>
		/// <para>The relation name is the name of a relation as defined in the Relationship Editor.</para>
		/// <para>You can use the <see cref="Record.Editable"/> property to check whether the record can be modified by the current user. </para>
		/// </remarks>
		public RecordSet GetRelationalRecordSet(string relationField) {
			return InvokeFunctionGetInstance<RecordSet>(relationField);
		}


		///<summary>Returns a <see cref="RecordSet"/> object that points to all records that are assigned to the active record by a <see cref="Relation">relation</see>. The records can be browsed and searched with this object.</summary>
		///<remarks>
		/// <para>The edit mode is initially activated. However, if the edit mode is activated, this mode switches to read mode or append mode, because within these objects the read only exists only a valid record.</para>
		/// <para>The relation name is the name of a relation as defined in the Relationship Editor.</para>
		/// <para>You can use the <see cref="Record.Editable"/> property to check whether the record can be modified by the current user. </para>
		/// </remarks>
		[Obsolete("Diese Methode ist aus Kompatibilitätsgründen enthalten, siehe die Methode GetRelationalRecordSet für den empfohlenen Weg")]
		public RecordSet GetRelationalRecordSet(string relationField, int cursorMode) {
			if (InternalVersion.IsLowerThan(12, 0)) {
				return InvokeFunctionGetInstance<RecordSet>(relationField);
			}
			else {
				return InvokeFunctionGetInstance<RecordSet>(relationField, cursorMode);
			}
		}

		///<summary>Returns a <see cref="RecordSet"/> object that points to all records that are assigned to the active record by a <see cref="Relation">relation</see>. The records can be browsed and searched with this object.</summary>
		///<remarks>
		/// <para>The edit mode is initially activated. However, if the edit mode is activated, this mode switches to read mode or append mode, because within these objects the read only exists only a valid record.</para>
		/// <para>The relation name is the name of a relation as defined in the Relationship Editor.</para>
		/// <para>You can use the <see cref="Record.Editable"/> property to check whether the record can be modified by the current user. </para>
		/// </remarks>
		public RecordSet GetRelationalRecordSet(string relationField, string cursorMode) {
			if (InternalVersion.IsLowerThan(12, 0)) {
				return InvokeFunctionGetInstance<RecordSet>(relationField);
			}
			else {
				return InvokeFunctionGetInstance<RecordSet>(relationField, cursorMode);
			}
		}

		/// <remarks>To remove the lock, use the <see cref="Record.Unlock">Unlock</see> method.</remarks>
		public bool Lock() {
			return InvokeFunctionNoParam<bool>();
		}

		/// <remarks>To remove the lock, use the <see cref="Record.Unlock">Unlock</see> method.</remarks>
		/// <param name="checkForModifiedFields">If <c>true</c> the record will be locked only if there are any changes to be saved.</param>
		public bool Lock(bool checkForModifiedFields) {
			if (InternalVersion.IsLowerThan(12, 0)) {
				return InvokeFunctionNoParam<bool>();
			}
			else {
				return InvokeFunction<bool>(checkForModifiedFields);
			}
		}

		public bool PrintCard(string media, string fileName, bool silent, string outputFileName) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName);
		}

		public bool PrintCard(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName, useModalPreviewWindow);
		}

		public bool PrintLabel(string media, string fileName, bool silent, string outputFileName) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName);
		}

		public bool PrintLabel(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName, useModalPreviewWindow);
		}

		public bool PrintReport(string media, string fileName, bool silent, string outputFileName) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName);
		}

		public bool PrintReport(string media, string fileName, bool silent, string outputFileName, bool useModalPreviewWindow) {
			return InvokeFunction<bool>(media, fileName, silent, outputFileName, useModalPreviewWindow);
		}

		public bool RemoveFromBlacklist(string fieldName) {
			return InvokeFunction<bool>(fieldName);
		}

		public bool Save() {
			return InvokeFunctionNoParam<bool>();
		}

		public bool SaveRecordRef(string fileName) {
			return InvokeFunction<bool>(fileName);
		}

		/// <summary>Sends an e-mail using the e-mail application by executing the mailto command.</summary>
		/// <param name="contents">string specifying the body text of the e-mail.</param>
		/// <param name="eMailAddress">recipients of the email, separated by semicolon - string</param>
		/// <param name="files">Specifies a list of valid file names to be entered as attachments.
		/// File names shall be divided by comma then. This list must not exceed 4096 characters in total.
		/// Enter an empty string ("") if there are no file attachments to be added.</param>
		/// <param name="subject">subject - string</param>
		public bool SendMailDirect(string eMailAddress, string subject, string contents, string files) {
			eMailAddress = eMailAddress?.Trim(';');
			return InvokeFunction<bool>(eMailAddress, subject, contents, files);
		}

		/// <summary>Sends an e-mail with CRM record content using the e-mail application by executing the mailto command.</summary>
		///
		/// <param name="content">content of the e-mail - string</param>
		/// <param name="emailAddress">recipientss of the e-mail, separated by semicolon</param>
		/// <param name="subject">subject of the e-mail</param>
		public bool SendRecordRef(string emailAddress, string subject, string content) {
			return InvokeFunction<bool>(emailAddress, subject, content);
		}

		public bool SendSingleMail(string templatePath) {
			return InvokeFunction<bool>(templatePath);
		}

		public bool SendSingleMail(string templatePath, string files) {
			return InvokeFunction<bool>(templatePath, files);
		}

		public bool SendSingleMailDialog(string templatePath) {
			return InvokeFunction<bool>(templatePath);
		}

		public bool SendSingleMailDialog(string templatePath, string files) {
			return InvokeFunction<bool>(templatePath, files);
		}

		public bool SetContentsByFormula(string fieldName, string formula) {
			return InvokeFunction<bool>(fieldName, formula);
		}

		public bool SetContentsByName(string fieldName, string contents) {
			return InvokeFunction<bool>(fieldName, contents);
		}

		/// <param name="fieldName">name of a valid field in the active record.</param>
		/// <param name="fileName">name of the file from which the field content is to be imported including full path. Please note that the file must be stored locally.</param>
		/// <remarks>The content type must be Binary.</remarks>
		public bool SetContentsByNameFromFile(string fieldName, string fileName) {
			return InvokeFunction<bool>(fieldName, fileName);
		}

		/// <summary>Resets the specified field content.</summary>
		/// <remarks>The type of content must be "Binary".</remarks>
		/// <param name="fieldName">name of a valid field in the active record.</param>
		public bool SetContentsByNameToNull(string fieldName) {
			return InvokeFunction<bool>(fieldName);
		}

		public bool SetContentsValueByFormula(string fieldName, string formula) {
			return InvokeFunction<bool>(fieldName, formula);
		}
		
		/// <remarks>Open versions records per se are read-only and cannot be changed, but requery automatically joins in edit mode. Records of an append recordSet are an exception here, because you can always enter a record in append mode.</remarks>
		///
		/// <param name="content">If the Content argument is such that the typing range applicable to the field is exceeded or if Content is a negative numeric value to be assigned to a field defined with system field type 5, the assignment is automatically converted to NULL. E. g. data type 1 can take values between 0… 255. If Content == 300, a NULL value is assigned to the field.</param>
		/// <param name="fieldName">name of a valid field in the active record. The fields available in the recordset are determined by the given mask.</param>
		/// <returns>This method returns <c>true</c> at successful execution.</returns>
		public bool SetContentsValueByName(string fieldName, object content) {
			content = content.ToCSharpCompatibleObject();
			return InvokeFunction<bool>(fieldName, content);
		}
		
		public bool TransferData(string transferTemplate) {
			return InvokeFunction<bool>(transferTemplate);
		}

		public bool Unlock() {
			return InvokeFunctionNoParam<bool>();
		}
		#endregion

		private static readonly ILogger log = Log.ForContext<Record>();
	}
}
