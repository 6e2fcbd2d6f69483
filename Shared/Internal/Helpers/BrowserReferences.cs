/*
 * Texts that the SDK's class descriptions share.
 */
namespace dravoBex.SDK.WindowsClient.Shared.Internal.Helpers
{
    public static class BrowserReferences
    {
        /// <summary>
        /// Hinweis für Klassen, die nur im Windows-Client über das Skript-Objekt erreichbar sind.
        /// </summary>
        public const string GetAllMessage = "Nur im Windows-Client verfügbar";
    }
}
