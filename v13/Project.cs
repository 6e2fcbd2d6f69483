using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;
using Cosmolink.Scripting.SDKCore.Helper;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces;
using System.Globalization;
using System.Reflection;
using Serilog;
using System;
using System.ComponentModel;
using dravoBex.SDK.WindowsClient.v13.Classes;

namespace dravoBex.SDK.WindowsClient.v13 {

	[SDKClass(SDKInitializationType = Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.Dynamic)]
	public class Project : COMInstanceObject, IProject{

		[SDKIgnore]
		public Project(object instance) : base(instance) { }
		
		#region Properties

		/// <summary>Returns a pointer to the <see cref="ListViews">ListViews</see> object of the open project.</summary>
		/// <remarks>This object is the collection of all opened views of a projectated as a <see cref="View">View</see> object. Open views include the main data window,
		/// which is always opened and closed when the project is closed, other standard views and all the views created specifically for your project with the Layout Editor.</remarks>
		public ListViews ActiveViews {
			get {
				return InvokePropertyGetInstance<ListViews>();
			}
		}

		/// <summary>Returns the CompanyInfo object for the project.</summary>
		/// <remarks>This object is used to provide information about the company managing the project.</remarks>
		public CompanyInfo CompanyInfo {
			get {
				return InvokePropertyGetInstance<CompanyInfo>();
			}
		}

		/// <summary>Returns the name of the current user.</summary>
		/// <remarks>For example, if CurrentUser returns "Thomas", the current database user is Thomas. </remarks>
		public string CurrentUser {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns the name of the database used in the project.</summary>
		public string DatabaseName {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns the database system type.</summary>
		public long DBSystemType {
			get {
				return InvokePropertyGet<long>();
			}
		}

		/// <summary>Returns the version of the database system.</summary>
		public long DBSystemVersion {
			get {
				return InvokePropertyGet<long>();
			}
		}

		/// <summary>Returns additional information recorded on the tree page of the project settings.</summary>
		public string Description {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns a pointer to the <xref href="CRM.SDK.WindowsClient.v13.DocMngr">DocMngr</xref> object of the open project.</summary>
		public DocMngr DocMngr {
			get {
				return InvokePropertyGetInstance<DocMngr>();
			}
		}

		/// <summary>Returns the complete path of the project file.</summary>
		public string FilePath {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns the project ID.</summary>
		public string ID {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Determines whether there are any projects activities that have not been saved.</summary>
		/// <remarks>This property can be used to verify whether there are any projects activities that need to be saved in the current project before a new project is opened.</remarks>
		public bool IsDirty {
			get {
				return InvokePropertyGet<bool>();
			}
		}

		/// <summary>Returns the name of the project.</summary>
		/// <remarks>This property can be used to verify, for example, whether the current project is the expected one.</remarks>
		public string Name {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns the directory of projects the database is located in.</summary>
		public string ProjectDir {
			get {
				return InvokePropertyGet<string>();
			}
		}

		/// <summary>Returns a pointer to the Users object of the open project.</summary>
		/// <remarks>This object is the collection of users who are authorized to work in the project. The user objects are instantiated via the <see cref="User">User</see> class.</remarks>
		public Users Users {
			get {
				return InvokePropertyGetInstance<Users>();
			}
		}

		/// <summary>Returns a pointer to the <see cref="TimeManager">TimeManager</see> object of the open project.</summary>
		/// <remarks>If the Time Manager is deactivated, this may lead to incorrect results. Alternately, the project-related Time Manager version can be tested for plausibility with Project.Version.</remarks>
		public TimeManager TimeManager {
			get {
				return InvokePropertyGetInstance<TimeManager>();
			}
		}

		/// <summary>Returns the <see cref="ListViewConfigs">ListViewConfigs</see> object of the open project.</summary>
		/// <remarks>This object is the collection of all view configs of a project, instantiated as a <see cref="ViewConfig">ViewConfig</see> object.</remarks>
		public ListViewConfigs ViewConfigs {
			get {
				return InvokePropertyGetInstance<ListViewConfigs>();
			}
		}

		/// <summary>Returns the <xref href="CRM.SDK.WindowsClient.v13.EmailTool">EmailTool</xref> for the project.</summary>
		public EmailTool EmailTool {
			get {
				return InvokePropertyGetInstance<EmailTool>();
			}
		}

		/// <summary>Returns the caption of the project's data window.</summary>
		/// <remarks>The caption is shown in the title bar of the project's data window.</remarks>
		public string Title {
			get {
				return InvokePropertyGet<string>();
			}
		}
		#endregion

		#region Functions
		[SDKIgnore][EditorBrowsable(EditorBrowsableState.Never)]
		public string DBAuthenticationInfo(string lzKey) {
			return InvokeFunction<string>(lzKey);
		}

		public VATIDResult CheckVATID(string vatID1, string vatID2, string company, string city, string zip, string street, bool print) {

			var companyVal = string.Empty;
			var cityVal = string.Empty;
			var zipVal = string.Empty;
			var streetVal = string.Empty;
			var checkDate = string.Empty;
			var checkTime = string.Empty;
			var errorCode = string.Empty;
			var validFrom = string.Empty;
			var validTo = string.Empty;
			var connectionError = string.Empty;
			var responseStream = string.Empty;

			var mods = new ParameterModifier(18) { [7] = true, [8] = true, [9] = true, [10] = true, [11] = true, [12] = true, [13] = true, [14] = true, [15] = true, [16] = true, [17] = true };
			var result = new VATIDResult();
			var parameters = new object[] { vatID1, vatID2, company, city, zip, street, print, checkDate, checkTime, errorCode, companyVal, cityVal, zipVal, streetVal, validFrom, validTo, connectionError, responseStream };

			result.Result = InvokeFunction<bool>(ref parameters, mods);
			if (DateTime.TryParseExact($"{parameters[7]?.ToString()} {parameters[8]?.ToString()}", "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var checkDateAndTime))
				result.DateTime = checkDateAndTime.ToJsDate();
			result.ErrorCode = parameters[9]?.ToString();
			result.Name = parameters[10]?.ToString();
			result.City = parameters[11]?.ToString();
			result.ZIP = parameters[12]?.ToString();
			result.Street = parameters[13]?.ToString();
			if (DateTime.TryParseExact(parameters[14]?.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var validFromDate))
				result.ValidFrom = validFromDate.ToJsDate();
			if (DateTime.TryParseExact(parameters[15]?.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var validToDate))
				result.ValidTo = validToDate.ToJsDate();
			result.ConnectionError = parameters[16]?.ToString();
			result.ResponseStream = parameters[17]?.ToString();

			return result;
		}

		public CRMScriptContext CreateScriptContext() {
			return InvokeFunctionNoParamGetInstance<CRMScriptContext>();
		}

		public bool ExecuteInstantReportByDescription(string media, string outputFileName, string reportDescription) {
			return InvokeFunction<bool>(media, outputFileName, reportDescription);
		}

		public bool ExecuteInstantReportByDescription(string media, string outputFileName, string reportDescription, bool silent) {
			return InvokeFunction<bool>(media, outputFileName, reportDescription, silent);
		}

		public bool ExecuteInstantReportByName(string media, string outputFileName, string reportName) {
			return InvokeFunction<bool>(media, outputFileName, reportName);
		}

		public bool ExecuteInstantReportByName(string media, string outputFileName, string reportName, bool silent) {
			return InvokeFunction<bool>(media, outputFileName, reportName, silent);
		}

		public bool ExecuteScriptByCode(string code) {
			return InvokeFunction<bool>(code);
		}

		public bool ExecuteScriptByFilename(string scriptFilePath) {
			Log.Verbose("ExecuteScriptByFilename wird ausgeführt...");
			try {
				return InvokeFunction<bool>(scriptFilePath);
			}
			finally {
				Log.Verbose("ExecuteScriptByFilename wurde ausgeführt");
			}
		}

		public bool ExecuteWorkflowByFilename(string filePath) {
			return InvokeFunction<bool>(filePath);
		}

		public bool FetchConfigFile(string srcFilePath, string destFilePath) {
			return InvokeFunction<bool>(srcFilePath, destFilePath);
		}

		public string GetGlobalProperty(string name, string defaultValue) {
			return InvokeFunction<string>(name, defaultValue);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id, string param1) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id, param1);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id, string param1, string param2) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id, param1, param2);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id, param1, param2, param3);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3, string param4) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id, param1, param2, param3, param4);
		}

		/// <param name="resourceFileName">file name of the resource file Only the file name without the folder path is required here.
		/// The file is searched in the standard resource file directory of the project and all subfolders of this directory.</param>
		public string GetMessageText(string resourceFileName, string id, string param1, string param2, string param3, string param4, string param5) {
			return InvokeFunction<string>(resourceFileName ?? string.Empty, id, param1, param2, param3, param4, param5);
		}

		public string GetSessionProperty(string name, string defaultValue) {
			return InvokeFunction<string>(name, defaultValue);
		}

		public string GetUserProperty(string name, string defaultValue) {
			return InvokeFunction<string>(name, defaultValue);
		}

		public bool IsValueBlacklisted(string value) {
			return InvokeFunction<bool>(value);
		}

		[SDKIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool MinifyScriptFile(string sourceFile, string destinationFile) {
			return InvokeFunction<bool>(sourceFile, destinationFile);
		}

		public View OpenActiveViewByName(string viewName) {
			return InvokeFunctionGetInstance<View>(viewName);
		}

		public View OpenNewViewByName(string viewName) {
			return InvokeFunctionGetInstance<View>(viewName);
		}

		public View OpenNewViewByName(string viewName, string initialFilter) {
			return InvokeFunctionGetInstance<View>(viewName, initialFilter);
		}

		public void RemoveSessionProperty(string property) {
			InvokeAction(property);
		}

		public void SetGlobalProperty(string name, string value) {
			InvokeAction(name, value);
		}

		public void SetSessionProperty(string property, string value) {
			InvokeAction(property, value);
		}

		public void SetUserProperty(string name, string value) {
			InvokeAction(name, value);
		}

		/// <returns><c>true</c> at success, <c>false</c> if no valid file name is given.</returns>
		/// <param name="filePath">File name (with indication of the source directory path, specify explicitly) of the file to be copied to "../Config"</param>
		/// <param name="localFilePath">File name (without source directory path) of the file saved in "../Config".</param>
		public bool StoreConfigFile(string filePath, string localFilePath) {
			return InvokeFunction<bool>(filePath, localFilePath);
		}

		public bool CreateSchemaCache(bool silent) {
			return InvokeFunction<bool>(silent);
		}

		#region IProject implementation

		string IProject.ID => ID;

		string IProject.ProjectDir => ProjectDir;

		string IProject.DatabaseName => DatabaseName;

		string IProject.CurrentUser => CurrentUser;

		string IProject.DBAuthenticationInfo(string lzKey) => DBAuthenticationInfo(lzKey);

		string IProject.GetGlobalProperty(string name, string defaultValue) => GetGlobalProperty(name, defaultValue);

		void IProject.SetGlobalProperty(string name, string value) => SetGlobalProperty(name, value);

		#endregion

		#endregion
	}
}
