/*
 * Shorthand version attributes that fix the major version to 11, 12 or 13 and take only the
 * service pack as the minor part. For example, [CRM12Version(3, true)] builds the same
 * SDKVersion(12, 3) as writing it out. The flag and the optional description are forwarded
 * unchanged to SDKVersionAttribute.
 */
using Cosmolink.Scripting.SDKCore;

namespace dravoBex.SDK.WindowsClient.Shared.Internal.Attributes
{
    /// <summary>
    /// SDKVersion-Kurzschreibweise für CRM 11
    /// </summary>
    public class CRM11VersionAttribute : SDKVersionAttribute
    {
        /// <summary>
        /// The two overloads differ only in the description. Whatever SDKVersionAttribute does with
        /// causesException applies to all three classes alike.
        /// </summary>
        public CRM11VersionAttribute(uint servicePack, bool causesException = false)
            : base(new SDKVersion(11, servicePack), causesException) { }

        public CRM11VersionAttribute(uint servicePack, bool causesException, string description)
            : base(new SDKVersion(11, servicePack), causesException, description) { }
    }

    /// <summary>
    /// SDKVersion-Kurzschreibweise für CRM 12
    /// </summary>
    public class CRM12VersionAttribute : SDKVersionAttribute
    {
        public CRM12VersionAttribute(uint servicePack, bool causesException)
            : base(new SDKVersion(12, servicePack), causesException) { }

        public CRM12VersionAttribute(uint servicePack, bool causesException, string description)
            : base(new SDKVersion(12, servicePack), causesException, description) { }
    }

    /// <summary>
    /// SDKVersion-Kurzschreibweise für CRM 13
    /// </summary>
    public class CRM13VersionAttribute : SDKVersionAttribute
    {
        public CRM13VersionAttribute(uint servicePack, bool causesException)
            : base(new SDKVersion(13, servicePack), causesException) { }

        public CRM13VersionAttribute(uint servicePack, bool causesException, string description)
            : base(new SDKVersion(13, servicePack), causesException, description) { }
    }
}
