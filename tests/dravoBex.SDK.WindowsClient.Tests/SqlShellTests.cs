/*
 * Runs raw SQL through sqlShell and checks the row count it returns and the LastError object it
 * leaves behind. A failed command returns -1 and fills LastError; the next successful command
 * resets it, so the commands here must run in this order.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class SqlShellTests : ClientTest
{
    [Fact]
    public void Script_runs_raw_sql_and_gets_the_rows_affected()
    {
        // Both users are updated, so the command returns 2, and the new email is visible through
        // the Users collection at once.
        Assert.Equal("2|0|bernd@firma.example", Js("""
            var rows = sqlShell.ExecuteCommandRaw("UPDATE sys_users SET email = name || '@firma.example'");
            [rows, sqlShell.LastError.ErrorCode, cRM.CurrentProject.Users.ItemByName('bernd').Email].join('|')
            """));
    }

    [Fact]
    public void A_failing_command_sets_LastError_until_the_next_command_succeeds()
    {
        // ErrorAppendix carries the database engine's own message, and ErrorText contains it after
        // some prefix, since indexOf must be above 0.
        Assert.Equal("-1|-2147217900|near \"SELEKT\": syntax error|1|true", Js("""
            var rows = sqlShell.ExecuteCommandRaw('SELEKT * FROM sys_users'), e = sqlShell.LastError;
            [rows, e.ErrorCode, e.ErrorAppendix, e.NativeErrorCode, e.ErrorText.indexOf(e.ErrorAppendix) > 0].join('|')
            """));
        Assert.Equal("-1|UNIQUE constraint failed: sys_groups.name|19", Js("""
            var rows = sqlShell.ExecuteCommandRaw("INSERT INTO sys_groups VALUES ('Vertrieb')", true), e = sqlShell.LastError;
            [rows, e.ErrorAppendix, e.NativeErrorCode].join('|')
            """));
        // A successful insert returns 1 and clears every LastError field left by the failure
        // before it.
        Assert.Equal("1|0||", Js("""
            var rows = sqlShell.ExecuteCommandRaw("INSERT INTO sys_groups VALUES ('Einkauf')"), e = sqlShell.LastError;
            [rows, e.ErrorCode, e.ErrorText, e.ErrorAppendix].join('|')
            """));
        // A blank command counts as an error with the same code as the syntax error.
        Assert.Equal("-1|-2147217900|true", Js("[sqlShell.ExecuteCommandRaw(' '), sqlShell.LastError.ErrorCode, sqlShell.LastError.ErrorText != ''].join('|')"));
    }
}
