/*
 * Wraps a web form element of the client and exposes only its ID to scripts, read through the base
 * class's property helper on the wrapped instance.
 */
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using System.Dynamic;

namespace dravoBex.SDK.WindowsClient.v12
{
    /// <summary>
    /// Binding elements (contained in a web forms).
    /// </summary>
    [SDKClassAttribute(available: true, initializationType: SDKInitializationType.Causedly)]
    public class WebElement : COMInstanceObject
    {
        /// <summary>
        /// The client object passed in becomes the instance that the ID property reads from; the
        /// constructor does nothing else.
        /// </summary>
        [SDKIgnoreAttribute]
        public WebElement(object instance) : base(instance)
        {
        }

        /// <summary>
        /// Returns the ID of the WebElement. The ID specifies the browser 
        /// control on the web form and can be used to directly interact with the element within a JavaScript code snippet.
        /// </summary>
        public string ID => InvokePropertyGet<string>(); // ID
    }
}
