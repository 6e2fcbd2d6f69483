/*
 * Wraps the client's document manager COM object so scripts can attach a file to a record's
 * document relation. Each call sends its arguments, in order, as an object array to the COM object
 * held by the base class. It then either returns the raw result or wraps a returned COM object in
 * an SDK type. The two methods that take a Record and a Relation unwrap them to their COMInstance
 * first. AppendFileExt2 instead names the target by view name, record id and relation token
 * strings. After a call, LastError reads the status of the operation from the same COM object.
 */
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;
using dravoBex.SDK.WindowsClient.Shared.Internal.Helpers;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;

namespace dravoBex.SDK.WindowsClient.v12
{
    [SDKClass("dravoBex.DocMngr", BrowserReferences.GetAllMessage, SDKInitializationType.Static, SDKAvailability.None, true,
        documentation: "https://help.crmdocs.example/crm/11/class_doc_mngr.htm", browserAlias: "dravoBex_DocMngr")]
    public class DocMngr : COMInstanceObject
    {
        /// <summary>
        /// The instance is always an already created COM object supplied by the caller; nothing in
        /// this class creates one.
        /// </summary>
        [SDKIgnore]
        public DocMngr(object instance) : base(instance, true)
        { }


        /// <summary>
        /// Not documented.
        /// </summary>
        public OLEError LastError
        {
            // The getter calls into the client again on every read and wraps the result in a new
            // OLEError; nothing is cached. Read it right after the call whose status is needed.
            get => this.InvokePropertyGetInstance<OLEError>();
        }


        /// <summary>
        /// Appends the file for the relation of the record
        /// </summary>
        /// <param name="record">Record, to which relation the file will be appended. The relation must be one with a many-relation of a document table like "Documents".</param>
        /// <param name="relation">Relation, to which appends the file. The relation must be one with a many-relation of a document table like "Documents".</param>
        /// <param name="file">File to append. The file can be a local file and name or a ressource of the license storage. </param>
        /// <param name="docDescriptionConfig">Configuration of document descriptions: The beginning of the parameter has a letter, meaning the type of the human readable description of the appendend docuement:
        ///     * C = Complete file name, without path
        ///     * F = file name, without path and without extension
        ///     * P = complete path
        ///     * E = file name without path but including extension
        ///     * X = Only Extension
        ///     * S = String - the script must be provided the requested description containing the values of the record an relation.
        /// </param>
        public bool AppendFile(Record record, Relation relation, [SDKParameter(SDKParameterDirection.FilePath)] string file, string docDescriptionConfig)
        {
            // The record and relation are unwrapped to their COM objects before the call. A null
            // for either therefore throws NullReferenceException here, before the client is
            // reached. Only a success flag comes back. As a worked case from the letter table, a
            // config starting with F and the file C:\Docs\Offer.pdf gives the description Offer.
            return this.InvokeFunction<bool>(new object[] { record.COMInstance, relation.COMInstance, file, docDescriptionConfig });
        }


        /// <summary>
        /// Appends the file for the relation of the record
        /// </summary>
        /// <param name="record">Record, to which relation the file will be appended. The relation must be one with a many-relation of a document table like "Documents".</param>
        /// <param name="relation">Relation, to which appends the file. The relation must be one with a many-relation of a document table like "Documents".</param>
        /// <param name="file">File to append. The file can be a local file and name or a ressource of the license storage. </param>
        /// <param name="docDescriptionConfig">Configuration of document descriptions: The beginning of the parameter has a letter, meaning the type of the human readable description of the appendend docuement:
        ///     * C = Complete file name, without path
        ///     * F = file name, without path and without extension
        ///     * P = complete path
        ///     * E = file name without path but including extension
        ///     * X = Only Extension
        ///     * S = String - the script must be provided the requested description containing the values of the record an relation.
        /// </param>
        public Record AppendFileExt(Record record, Relation relation, [SDKParameter(SDKParameterDirection.FilePath)]string file, string docDescriptionConfig)
        {
            // Takes the same arguments in the same order as AppendFile, but the COM result is
            // wrapped as a Record. The script then gets a record object to work with instead of a
            // bare flag.
            return this.InvokeFunctionGetInstance<Record>(new object[] { record.COMInstance, relation.COMInstance, file, docDescriptionConfig });
        }


        /// <summary>
        /// Appends the file for the relation of the record
        /// </summary>
        /// <param name="viewName">Name des Rubriks, in das der Datensatz eingefügt werden soll. Bei View-Relations ist dies der Name des Haupt-Rubriks.</param>
        /// <param name="recordId">Document table's RecordId to which the file will be appended.</param>
        /// <param name="relationToken">Name or the Relation token of the selected table for which the file will be appended. The relation must be one with a many-relation of a document table like "Documents".</param>
        /// <param name="file">File to append. The file can be a local file and name or a ressource of the license storage.</param>
        /// <param name="docDescriptionConfig">Configuration of document descriptions: The beginning of the parameter has a letter, meaning the type of the human readable description of the appendend docuement:
        ///     * C = Complete file name, without path
        ///     * F = file name, without path and without extension
        ///     * P = complete path
        ///     * E = file name without path but including extension
        ///     * X = Only Extension
        ///     * S = String - the script must be provided the requested description containing the values of the record an relation.
        /// </param>
        public Record AppendFileExt2(string viewName, string recordId, string relationToken, [SDKParameter(SDKParameterDirection.FilePath)]string file, string docDescriptionConfig)
        {
            // All five arguments are plain strings passed unchanged in this order, so no wrapper
            // objects are unwrapped. The caller must already know the view name, record id and
            // relation token.
            return this.InvokeFunctionGetInstance<Record>(new object[] { viewName, recordId, relationToken, file, docDescriptionConfig });
        }
    }
}
