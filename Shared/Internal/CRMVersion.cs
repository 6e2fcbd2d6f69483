/*
 * Holds the running CRM version as an integer Major and Minor part and compares it against a
 * requested major.minor pair, where Major decides first and Minor only on a tie. The OrEqual forms
 * count an exact match as well as the strict case. GuardMethod, GuardPropertyGet and
 * GuardPropertySet share IsLowerThan and throw NotSupportedException when the current version is
 * older, differing only in their message text. The compiler fills in the calling member's name, so
 * callers pass just the two numbers.
 */
using Cosmolink.Scripting.SDKCore;
using System.Runtime.CompilerServices;

namespace dravoBex.SDK.WindowsClient.Shared.Internal
{
    /// <summary>
    /// Repräsentation der aktuellen CRM-Programm- und Daten-Version
    /// </summary>
    public class CRMVersion
    {
        /// <summary>
        /// Set only in the constructor and read through Major, so an instance never changes after
        /// it is created.
        /// </summary>
        private readonly int major;
        /// <summary>
        /// ToString and the guard messages pad Minor to three digits, so 5 prints as '11.005';
        /// values above 999 print all their digits.
        /// </summary>
        private readonly int minor;

        /// <summary>
        /// Both parts are cut out of the single long once, here, and stored; nothing recomputes
        /// them later.
        /// </summary>
        [SDKIgnore]
        public CRMVersion(long version)
        {
            this.major = (int)(version / 0x00010000L);          // 1. und 2. Byte
            this.minor = (int)(version % 0x00010000L);          // 3. und 4. Byte
        }

        /// <summary>
        /// 1. Versionsziffer
        /// </summary>
        [SDKIgnore]
        public int Major => this.major;

        /// <summary>
        /// 2. Versioziffer
        /// </summary>
        [SDKIgnore]
        public int Minor => this.minor;

        /// <summary>
        /// Prüft, ob die aktuelle Instanz niedriger ist als die angegebene Version, z.B. 11.097
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public bool IsLowerThan(uint major, uint minor) =>
            this.Major < major || (this.Major == major && this.Minor < minor);

        /// <summary>
        /// Prüft, ob die aktuelle Instanz niedriger oder gleich der angegebenen Version ist, z.B. 11.097
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public bool IsLowerOrEqual(uint major, uint minor) =>
            !(!this.IsEqual(major, minor) && this.Major >= major) || (this.Major == major && this.Minor < minor);

        /// <summary>
        /// Prüft, ob die aktuelle Instanz höher ist als die angegebene Version, z.B. 11.097
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public bool IsGreaterThan(uint major, uint minor) =>
            this.Major > major || (this.Major == major && this.Minor > minor);

        /// <summary>
        /// Prüft, ob die aktuelle Instanz höher oder gleich der angegebenen Version ist, z.B. 11.097
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public bool IsGreaterOrEqual(uint major, uint minor) =>
            !(!this.IsEqual(major, minor) && this.Major <= major) || (this.Major == major && this.Minor > minor);

        /// <summary>
        /// Prüft, ob die aktuelle Instanz der angegebenen Version entspricht, z.B. 11.097
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public bool IsEqual(uint major, uint minor) =>
            this.Major == major && this.Minor == minor;

        /// <summary>
        /// Wirft NotSupportedException, wenn die aktuelle Instanz niedriger als die angegebene Version ist, z.B. 11.097
        /// Schützt vor der Verwendung Methoden, die von höheren Versionen abhängen.
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public void GuardMethod(uint major, uint minor, [CallerMemberName] string? memberName = null)
        {
            // With the current version 11.097, a request for 12.001 throws, 11.097 passes because
            // equal is not lower, and 10.500 passes because 11 is greater than 10.
            if (this.IsLowerThan(major, minor))
            {
                // memberName comes from CallerMemberName, so the text names the calling method;
                // the requested minor is padded like ToString, which {this} embeds for the current
                // version.
                throw new NotSupportedException($"Die Methode '{memberName}' wird erst ab Version '{major}.{minor:000}' unterstützt. Aktuelle Version '{this}'");
            }
        }

        /// <summary>
        /// Wirft NotSupportedException, wenn die aktuelle Instanz niedriger als die angegebene Version ist, z.B. 11.097
        /// Schützt vor der Verwendung von Eigenschaften, die von höheren Versionen abhängen.
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public void GuardPropertyGet(uint major, uint minor, [CallerMemberName] string? memberName = null)
        {
            // Same test as GuardMethod; only the message differs. Call it inside the getter so
            // CallerMemberName yields the property's name.
            if (this.IsLowerThan(major, minor))
            {
                throw new NotSupportedException($"Die Eigenschaft '{memberName}' kann erst ab Version '{major}.{minor:000}' abgefragt werden. Aktuelle Version '{this}'");
            }
        }

        /// <summary>
        /// Wirft NotSupportedException, wenn die aktuelle Instanz niedriger als die angegebene Version ist, z.B. 11.097
        /// Schützt vor der Verwendung von Eigenschaften, die von höheren Versionen abhängen.
        /// </summary>
        /// <param name="major">1. Versionsziffer</param>
        /// <param name="minor">2. Versionsziffer</param>
        [SDKIgnore]
        public void GuardPropertySet(uint major, uint minor, [CallerMemberName] string? memberName = null)
        {
            // Counterpart for setters: called inside a setter, CallerMemberName again yields the
            // property name, and the text says it cannot be set before that version.
            if (this.IsLowerThan(major, minor))
            {
                throw new NotSupportedException($"Die Eigenschaft '{memberName}' kann erst ab Version '{major}.{minor:000}' gesetzt werden. Aktuelle Version '{this}'");
            }
        }

        /// <summary>
        /// zeigt die aktuelle Version als "11.097" an
        /// </summary>
        public override string? ToString() => $"{this.major}.{this.minor:000}";
    }
}
