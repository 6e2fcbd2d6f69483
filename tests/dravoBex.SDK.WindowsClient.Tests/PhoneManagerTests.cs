/*
 * Checks the phone manager's call list after dialing and texting, and its menus acting on the
 * current entry.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class PhoneManagerTests : ClientTest
{
    [Fact]
    public void Script_dials_and_texts_and_reads_the_call_list()
    {
        // Dial adds an entry of type 0 and SendSMS one of type 1 with its text; Item counts from
        // 1.
        Assert.Equal("2|089 1234-20:0:;0171 1000020:1:Bin gleich da|0171 1000020", Js("""
            var pm = cRM.PhoneManager, calls = [];
            pm.Dial('089 1234-20');
            pm.SendSMS('0171 1000020', 'Bin gleich da');
            for (var c of pm.CallList) calls.push(c.Number + ':' + c.Type + ':' + c.Text);
            [pm.CallList.Count, calls.join(';'), pm.CallList.Item(2).Number].join('|')
            """));
    }

    [Fact]
    public void Menus_work_on_the_current_entry_and_unknown_menus_fail()
    {
        var phone = CRM.PhoneManager;
        phone.Dial("111");
        phone.Dial("222");
        // Here menu 8 removes 222, the last dialed entry, and menu 1 afterwards adds 111 again.
        Assert.True(phone.InvokeMenu(8, true));
        Assert.Equal(["111"], phone.CallList.Select(c => c.Number));
        Assert.True(phone.InvokeMenu(1, false));
        Assert.Equal(["111", "111"], phone.CallList.Select(c => c.Number));
        Assert.False(phone.InvokeMenu(21, false));
        Assert.Null(phone.CallList.Item(3));
        phone.Activate();
        Assert.True(phone.InvokeMenu(9, false));
        Assert.Equal(["Telefonmanager", "Telefonmanager: Menü 9"], Client.Shown);
    }
}
