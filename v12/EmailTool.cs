/*
 * Exposes the client's mail-hosting connector to scripts. Scripts can create and fetch mailings
 * and recipient lists, list mailing lists and recipient folders, and pass provider-specific
 * options. Every method sends its arguments in order to the wrapped COM object. Methods that
 * return mailings, lists or collections wrap the resulting COM object in EmailToolMailing,
 * EmailToolRecipientList or DataCollection, while Name and SetOption return plain values. Creating
 * and reading a recipient list both take a CSV file path that describes its attribute structure.
 * The status of the last call is read through LastError.
 */
using dravoBex.SDK.WindowsClient.Shared.Internal.Attributes;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v13;
using dravoBex.SDK.WindowsClient.Shared.Internal.Helpers;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;


namespace dravoBex.SDK.WindowsClient.v12
{
    [SDKClass("dravoBex.EmailTool", BrowserReferences.GetAllMessage, SDKInitializationType.Static, SDKAvailability.None, true,
        documentation: "https://help.crmdocs.example/crm/11/class_email_tool.htm", browserAlias: "dravoBex_EmailTool")]
    public class EmailTool : COMInstanceObject
    {
        /// <summary>
        /// Wraps a COM object handed in by the caller; nothing here creates the mail connector
        /// itself.
        /// </summary>
        [SDKIgnore]
        public EmailTool(object instance) : base(instance, true)
        { }


        /// <summary>
        /// Status of last operation, see error codes.
        /// </summary>
        public OLEError LastError
        {
            // The getter is evaluated anew on every read and wrapped as OLEError, so it reflects
            // whichever call on this object ran last.
            get => this.InvokePropertyGetInstance<OLEError>();
        }


        /// <summary>
        /// Name of Mail-hosting System. evrilix Mail Server returns "evrilix Mail Server &lt;version&gt;". Unknown hosting systems return "".
        /// </summary>
        public string Name
        {
            // Unlike LastError, this result is read as a plain string and not wrapped. An empty
            // string means the hosting system is not recognised, so scripts can test it before
            // relying on provider-specific options.
            get => this.InvokePropertyGet<string>();
        }



        /// <summary>
        /// Creates a new mailing.
        /// </summary>
        /// <param name="mailingName">Name</param>
        /// <param name="mailingDescription">Description</param>
        public EmailToolMailing CreateMailing(string mailingName, string mailingDescription)
        {
            // Returns the new mailing wrapped as EmailToolMailing. GetMailing fetches an existing
            // mailing by id instead of creating one.
            return this.InvokeFunctionGetInstance<EmailToolMailing>(new object[] { mailingName, mailingDescription });
        }


        /// <summary>
        /// Creates a new recipient list.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        /// <param name="attributesStructureFileName">CSV-file with the attribute stucture of the recipient list.</param>
        public EmailToolRecipientList CreateRecipientList(string name, string description, [SDKParameter(SDKParameterDirection.FilePath)] string attributesStructureFileName)
        {
            // The name and description go first and the CSV path last, in the order the COM method
            // expects. The path is tagged SDKParameterDirection.FilePath and passed as given.
            return this.InvokeFunctionGetInstance<EmailToolRecipientList>(new object[] { name, description, attributesStructureFileName });
        }


        /// <summary>
        /// Returns a mailing, identified by id.
        /// </summary>
        public EmailToolMailing GetMailing(string mailingId)
        {
            // Looks up an existing mailing by its id string and wraps the result the same way as
            // CreateMailing.
            return this.InvokeFunctionGetInstance<EmailToolMailing>(new object[] { mailingId });
        }


        /// <summary>
        /// Changes a mailing with an recipient list, identified by id. All settings of the mailing and the recipient list stay unchanged.
        /// </summary>
        public EmailToolMailing ExtentMailing(string mailingId, string mailingListId)
        {
            // Takes the mailing id first and the recipient list id second. Both are plain strings
            // and nothing here checks their kind, so swapping them sends the wrong ids to the
            // client.
            return this.InvokeFunctionGetInstance<EmailToolMailing>(new object[] { mailingId, mailingListId });
        }


        /// <summary>
        /// Returns a collection with all mailing lists. 
        /// </summary>
        public DataCollection GetMailingLists()
        {
            // No arguments are sent; the returned collection of mailing lists is wrapped as
            // DataCollection.
            return this.InvokeFunctionNoParamGetInstance<DataCollection>();
        }


        /// <summary>
        /// ndgibt eine Liste mit den Namen aller, in der Mail-Hosting-System verfübaren, Verteilerordner.
        /// </summary>
        public DataCollection GetRecipientFolders()
        {
            // Sends no arguments and wraps the list of recipient folder names from the hosting
            // system as DataCollection, like the other list methods.
            return this.InvokeFunctionNoParamGetInstance<DataCollection>();
        }


        /// <summary>
        /// Returns an array filled with the properties of the recipient list retrieved.
        /// </summary>
        /// <param name="attributesStructureFileName">CSV file of the attribute structure of the recipient list.</param>
        public EmailToolRecipientList GetRecipientList(string mailingListID, [SDKParameter(SDKParameterDirection.FilePath)]string attributesStructureFileName)
        {
            // Takes the list id plus the same kind of attribute-structure CSV path used by
            // CreateRecipientList. The result is wrapped as EmailToolRecipientList.
            return this.InvokeFunctionGetInstance<EmailToolRecipientList>(new object[] { mailingListID, attributesStructureFileName });
        }


        /// <summary>
        /// Returns a collection with all recipients lists. 
        /// </summary>
        public DataCollection GetRecipientLists()
        {
            // Counterpart of GetMailingLists for recipient lists: sends no arguments and wraps the
            // result as DataCollection.
            return this.InvokeFunctionNoParamGetInstance<DataCollection>();
        }


        /// <summary>
        /// Sets (additional) options, which may be provided by the mail-server. The actual set of options depends on the mail-server provider. For information about the possible options you have to ask your mail-server provider. In case of evrilix Mail Server: The additional options evrilixMailSrvDstOption (non persistent) and evrilixMailSrvCmpOption (persistent) decide, if evrilix Mail Server inserts (=True) or not (=False) a reference into the property combitmailsrvoptions of the document, which contains the settings along with the virtual path name of the document using the format:
        /// evrilixMailSrvCmpOption=true;evrilixMailSrvDstOption=true;cvlprops=stampFooter=0,useDefaultRepository=0;root=C:;dir=CRM11\Test
        /// evrilixMailSrvCmpOption works on the server side (vault), evrilixMailSrvDstOption on the client side. In order to let this option work correctly you have to set both, evrilixMailSrvCmpOption and evrilixMailSrvDstOption, to identical values.
        /// evrilix Mail Server evaluates the reference, if it exists exists, and stores the referenced document in the computers primary temp directory on c:\temp. The option cvlprops provides the properties of the electronic document vault (cvl-files). for details, see electronic document vault SDK.
        /// On the client side (hosting system) the evrilix directory mail server creates the directoy CRM11_&lt;profile&gt; in the primary temp directory, e.g. C:\Temp\CRM11_DirectorySQL_Demo, for synchronized storage of the documents on the server side. If evrilixMailSrvDstOption is set to value False, then the client side does not evaluate the reference-informaton provided by the attached document, and thus that the document is not synchronized with the electronic vault.
        /// If you use one of your own CVL-repositories, then please assure that you provide sufficiant rights to all users in c:\Temp (primary temp directory) on all client computers!
        /// </summary>
        [CRM11Version(5, true)]
        public bool SetOption(string option, string value)
        {
            // Both option and value are strings, so a boolean option is given as text such as
            // "true". The set of valid options depends on the provider. The bool result is
            // returned as the COM method gives it.
            return this.InvokeFunction<bool>(new object[] { option, value });
        }
    }
}
