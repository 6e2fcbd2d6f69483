/*
 * Wraps a COM instance and carries a CRMVersion with it, so objects built from this wrapper share
 * the same version for their guards. The version arrives after construction through
 * SetInternalVersion, and CreateInstance hands it to every new COMInstanceObject it creates.
 */
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.COM;
using Serilog;

namespace dravoBex.SDK.WindowsClient.Shared.Internal.COM
{
    public class COMInstanceObject : COMInstanceObjectBase
    {
        private static readonly ILogger log = Log.ForContext<COMInstanceObject>();

        [SDKIgnore]
        public CRMVersion? InternalVersion { get; internal set; }

        [SDKIgnore]
        public void SetInternalVersion(CRMVersion version)
        {
            log.Debug("SetInternalVersion für {ObjectIdentifier}", this._identifier);
            InternalVersion = version;
        }

        [SDKIgnore]
        public COMInstanceObject(object instance, bool isOwnerOfInstance = true) : base(instance, isOwnerOfInstance)
        {
        }

        /// <summary>
        /// Builds T through its constructor matching the given arguments, then copies this object's
        /// version into the result when it is a COMInstanceObject; other types come back unchanged.
        /// </summary>
        protected override T CreateInstance<T>(params object[]? objects)
        {
            log.Debug("CreateInstance");

            // Aufruf des ursprünglichen Construktors der Basisklasse
            // wie von der OIB-Klasse 'COMInstanceObject' erwartet
            T instance = (Activator.CreateInstance(typeof(T), objects) as T)!;

            // Nach der Instanzierung unser Wissen der internen Version
            // reinstatzieren.  Denn bisher kann die OIB-Klasse noch nichts
            // von der internen Version wissen.
            // Diese wird gebraucht um Fehler beim Aufruf von Methoden zu erkennen
            // die von einer höheren Version abhängen.
            if (instance is COMInstanceObject comInstanceObject)
                comInstanceObject.SetInternalVersion(this.InternalVersion!);

            return instance;
        }
    }
}
