/*
 * Tests the client version value. The major part sits in the upper 16 bits and the minor part in
 * the lower 16. Comparisons weigh the major part before the minor part, and the text form is
 * major, a dot, then a three-digit minor. Guards throw German messages that name the member and
 * both versions. The version attributes on SDK methods carry such a value.
 */
using Cosmolink.Scripting.SDKCore;
using dravoBex.SDK.WindowsClient.Shared.Internal;
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class CRMVersionTests
{
    /// <summary>
    /// Version(12, 5) gives (12 &lt;&lt; 16) | 5 = 786437. The uint cast keeps a minor part from
    /// being sign-extended into the major bits.
    /// </summary>
    private static CRMVersion Version(int major, int minor) => new(((long)major << 16) | (uint)minor);

    [Fact]
    public void Compares_major_first_then_minor()
    {
        var v = Version(12, 5);
        Assert.Equal((12, 5), (v.Major, v.Minor));
        // 11.900 still counts lower than 12.5, because the larger minor part does not matter once
        // the major parts differ.
        Assert.True(v.IsLowerThan(12, 6) && v.IsLowerThan(13, 0) && !v.IsLowerThan(12, 5) && !v.IsLowerThan(11, 900));
        Assert.True(v.IsGreaterThan(12, 4) && v.IsGreaterThan(11, 999) && !v.IsGreaterThan(12, 5));
        Assert.True(v.IsLowerOrEqual(12, 5) && v.IsLowerOrEqual(12, 6) && v.IsLowerOrEqual(13, 0) && !v.IsLowerOrEqual(12, 4) && !v.IsLowerOrEqual(11, 0));
        Assert.True(v.IsGreaterOrEqual(12, 5) && v.IsGreaterOrEqual(12, 4) && v.IsGreaterOrEqual(11, 0) && !v.IsGreaterOrEqual(12, 6) && !v.IsGreaterOrEqual(13, 0));
        Assert.True(v.IsEqual(12, 5) && !v.IsEqual(12, 4));
    }

    [Fact]
    public void ToString_pads_the_minor_part()
    {
        Assert.Equal("13.005", Version(13, 5).ToString());
        Assert.Equal("11.097", Version(11, 97).ToString());
    }

    [Fact]
    public void Guards_throw_on_an_older_version_naming_member_and_versions()
    {
        var v = Version(12, 5);
        // A guard passes silently when the current version is at least the required one, here
        // equal and then older.
        v.GuardMethod(12, 5);
        v.GuardPropertyGet(11, 0);
        var method = Assert.Throws<NotSupportedException>(() => v.GuardMethod(13, 0, "Tu"));
        Assert.Equal("Die Methode 'Tu' wird erst ab Version '13.000' unterstützt. Aktuelle Version '12.005'", method.Message);
        // The getter and setter guards word their messages differently (abgefragt, gesetzt), and
        // both print padded minor parts.
        Assert.Contains("Eigenschaft 'Lies' kann erst ab Version '12.006' abgefragt", Assert.Throws<NotSupportedException>(() => v.GuardPropertyGet(12, 6, "Lies")).Message);
        Assert.Contains("Eigenschaft 'Schreib' kann erst ab Version '13.001' gesetzt", Assert.Throws<NotSupportedException>(() => v.GuardPropertySet(13, 1, "Schreib")).Message);
    }

    [Fact]
    public void Version_attributes_mark_members_with_their_major_version_and_service_pack()
    {
        SDKVersionAttribute Marked(Type type, string member) => (SDKVersionAttribute)type.GetMethod(member)!.GetCustomAttributes(typeof(SDKVersionAttribute), false).Single();
        var status = Marked(typeof(v13.EmailToolRecipientList), "GetRecipientStatus");
        var option = Marked(typeof(v13.EmailTool), "SetOption");
        Assert.Equal(("11.003", true), (status.Version.ToString(), status.CausesException));
        Assert.Equal(("11.005", false), (option.Version.ToString(), option.CausesException));
        // These attribute constructors take only the minor part and fix the major part at 12 or
        // 13.
        Assert.Equal("12.003", new Shared.Internal.Attributes.CRM12VersionAttribute(3, true).Version.ToString());
        Assert.Equal("13.000", new Shared.Internal.Attributes.CRM13VersionAttribute(0, false, "neu").Version.ToString());
    }
}
