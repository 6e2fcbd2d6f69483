using System.Windows.Forms;
using Cosmolink.Scripting.SDKCore;

namespace dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces
{
    /// <summary>
    /// Allgemeines Interface für die CRM-Anwendung´
    /// Wird von den meisten Plugins und Skript-Environments genutzt.
    /// </summary>
    [SDKInterface(null)]
    public interface ICRMApplication
    {
        /// <summary>
        /// Aktuelles Projektobjekt
        /// </summary>
        [SDKIgnore]
        IProject CurrentProject { get; }

        /// <summary>
        /// Aktueller Datenbankserver-Name
        /// </summary>
        [SDKIgnore]
        string DBServerName { get; }

        /// <summary>
        /// CRM-Programmtitel
        /// </summary>
        [SDKIgnore]
        string AppTitle { get; }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="input">Hex-Zeichenkette</param>
        /// <param name="key">Schlüssel</param>
        [SDKIgnore]
        string Decrypt(string input, string key);

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="input">Nachricht</param>
        /// <param name="key">Schlüssel</param>
        [SDKIgnore]
        string Encrypt(string input, string key);

        /// <summary>
        /// Zeigt einen Dialog mit Text, Schaltflächen usw. Plugins und Skripte können den Auswahlbetrag einsehen
        /// </summary>
        /// <param name="message">Die anzuzeigende Mitteilung</param>
        /// <param name="text">Der anzuzeigende Informationstext</param>
        /// <param name="title">Titel</param>
        /// <param name="buttons">Die anzuzeigenden Schaltflächen</param>
        /// <param name="icon">Das anzuzeigende Symbol</param>
        /// <param name="parentHandle">Eigentuemer-Handle</param>
        [SDKIgnore]
        DialogResult DialogMessageBox(string message, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon, IntPtr parentHandle);
    }
}
