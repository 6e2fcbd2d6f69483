/*
 * Reads users, groups and effective rights through scripts and from C#, and shows that rights
 * follow group membership changes made directly in the database. Rights are asked for by number
 * and, for views and fields, by view and field name.
 */
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class UsersTests : ClientTest
{
    [Fact]
    public void Script_reads_the_users_and_their_effective_rights()
    {
        // ItemByName('BERND') finds the lowercase login, so the lookup ignores case. The second
        // user is a light user that holds general right 2 and project right 3 but not general
        // right 1, and may read but not write Umsatz.
        Assert.Equal("2|admin,bernd|Administratoren;Vertrieb;Verwaltung|admin|Anna Admin|anna@example.org|true|true|true"
            + "|Vertrieb|Vertrieb|true|false|false|true|false|true|true|false|true|false|true|true|false", Js("""
            var users = cRM.CurrentProject.Users, me = users.CurrentUser, b = users.ItemByName('BERND'), names = [];
            for (var u of users) names.push(u.LoginName);
            [users.Count, names.join(), users.GroupNames, me.LoginName, me.FirstName + ' ' + me.LastName, me.Email,
             me.IsTheAdministrator, me.HasAdministratorRights, me.IsLoggedIn,
             b.Department, b.GroupNames, b.IsLightUser, b.IsLoggedIn, b.HasAdministratorRights,
             b.IsEffectiveGeneralRightGranted(2), b.IsEffectiveGeneralRightGranted(1), b.IsEffectiveProjectRightGranted(3),
             b.IsEffectiveViewRightGranted(2, 'Adressen'), b.IsEffectiveViewRightGranted(3, 'Adressen'),
             b.IsEffectiveFieldReadRightGranted('Adressen', 'Umsatz'), b.IsEffectiveFieldWriteRightGranted('Adressen', 'Umsatz'),
             b.GetEffectiveRecordSetRightWhereStmnt4View('Adressen'), b.GetEffectiveRecordSetRightSelectStmnt4Edit('Adressen'),
             b.GetEffectiveRecordSetRightSelectStmnt4Delete('Adressen')].join('|')
            """));
    }

    [Fact]
    public void Rights_come_from_the_user_and_its_own_groups_only()
    {
        var users = Project.Users;
        Assert.False(users.ItemByName("admin").IsEffectiveGeneralRightGranted(2));
        Assert.False(users.ItemByName("admin").IsEffectiveProjectRightGranted(3));
        // Adding admin to Vertrieb grants general right 2 but not project right 3, so that project
        // right comes from the second user itself and not from the group. Adding that user to
        // Administratoren gives administrator rights without making it IsTheAdministrator.
        Js("sqlShell.ExecuteCommandRaw(\"INSERT INTO sys_group_members VALUES ('Vertrieb', 'admin'), ('Administratoren', 'bernd')\")");
        Assert.True(users.ItemByName("admin").IsEffectiveGeneralRightGranted(2));
        Assert.False(users.ItemByName("admin").IsEffectiveProjectRightGranted(3));
        var bernd = users.ItemByName("bernd");
        Assert.True(bernd.HasAdministratorRights && bernd.IsEffectiveGeneralRightGranted(1));
        Assert.False(bernd.IsTheAdministrator);
        // Unknown names and positions past the two users give null.
        Assert.Null(users.ItemByName("niemand"));
        Assert.Null(users.Item(3));
    }
}
