using System.ComponentModel;
using Cosmolink.Scripting.SDKCore;

namespace dravoBex.SDK.WindowsClient.Shared.SDK.Interfaces
{
    /// <summary>
    /// Projekt - ApplicationCollectionItem
    /// Mit Dispose() kann Projekt korrekt geschlossen werden.
    /// </summary>
    public interface IProject : IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Identifikator des aktuell geöffneten Projekts
        /// </summary>
        [SDKIgnore]
        string ID { get; }

        /// <summary>
        /// Pfad des aktuell geöffneten Projekts
        /// </summary>
        [SDKIgnore]
        string ProjectDir { get; }

        /// <summary>
        /// Retourniert den Datenbanknamen des aktuell geöffneten Projekts
        /// </summary>
        [SDKIgnore]
        string DatabaseName { get; }

        /// <summary>
        /// Retourniert den Benutzernamen des aktuell geöffneten Projekts
        /// </summary>
        [SDKIgnore]
        string CurrentUser { get; }

        /// <summary>
        /// Interne[s] Authentifizerungsinformationen für die Verbindung zur SQL-Datenbank
        /// </summary>
        /// <param name="lzKey">Der zurückgeliefert String beginnt mit "DBAuthenticationInfo="</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SDKIgnore]
        string DBAuthenticationInfo(string lzKey);

        /// <summary>
        /// Retourniert den Wert der angegebenen Globalen Eigenschaft
        /// </summary>
        /// <param name="name">Name der globalen Eigenschaft</param>
        /// <param name="defaultValue">Standardwert falls die globale Eigenschaft nicht gefunden wird</param>
        [SDKIgnore]
        string GetGlobalProperty(string name, string defaultValue);

        /// <summary>
        /// Legt den Wert der angegebenen Globalen Eigenschaft fest
        /// </summary>
        /// <param name="name">Name der globalen Eigenschaft.</param>
        /// <param name="value">Neuer Wert der globalen Eigenschaft.</param>
        [SDKIgnore]
        void SetGlobalProperty(string name, string value);
    }
}
