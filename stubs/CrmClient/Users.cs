// Part of the CRM client stand-in: the users of a project and their rights (tables sys_users, sys_userdata,
// sys_groups, sys_group_members, sys_rights). A right is effective when granted to the user or to a group of the user.
using System.Runtime.CompilerServices;

namespace CrmClient;

public partial class Project
{
    public Users Users => new(this);

    /// <summary>The values of the first column, joined by ';'.</summary>
    internal string Names(string sql, params object?[] values) => string.Join(";", Query(sql, values).Select(r => r.Values.First()));
}

public class Users(Project project) : NumberedList<User>(
    project.Query("SELECT name FROM sys_users ORDER BY name").Select(r => new User(project, (string)r["name"]!)).ToList())
{
    public string GroupNames => project.Names("SELECT name FROM sys_groups ORDER BY name");
    public User CurrentUser => new(project, project.CurrentUser);
    public User? ItemByName(string userName) => ItemNamed(userName, u => u.LoginName);
}

public class User(Project project, string name)
{
    public string LoginName => name;
    public string ID => Fact();
    public string FirstName => Fact();
    public string LastName => Fact();
    public string ShortName => Fact();
    public string Title => Fact();
    public string Position => Fact();
    public string Department => Fact();
    public string Email => Fact();
    public string Email2 => Fact();
    public string Phone => Fact();
    public string Phone2 => Fact();
    public string Mobile => Fact();
    public string Mobile2 => Fact();
    public string Fax => Fact();
    public string Picture => Fact();
    public string Signature => Fact();
    public string UserDefined1 => Fact();
    public string UserDefined2 => Fact();
    public bool IsLightUser => Convert.ToInt64(project.Scalar("SELECT IsLightUser FROM sys_userdata WHERE name = @p0", name) ?? 0L) != 0;
    public bool IsLoggedIn => string.Equals(name, project.CurrentUser, StringComparison.OrdinalIgnoreCase);
    public string GroupNames => project.Names("SELECT grp FROM sys_group_members WHERE user = @p0 ORDER BY grp", name);
    public bool IsTheAdministrator => Equals(project.Scalar("SELECT value FROM sys_project WHERE key = 'Administrator'"), name);
    public bool HasAdministratorRights => IsTheAdministrator || Granted("admin");

    public bool IsEffectiveGeneralRightGranted(int right) => Granted("general", right);
    public bool IsEffectiveProjectRightGranted(int right) => Granted("project", right);
    public bool IsEffectiveViewRightGranted(int right, string viewName) => Granted("view", right, viewName);
    public bool IsEffectiveFieldReadRightGranted(string viewName, string fieldName) => Granted("fieldread", 0, viewName, fieldName);
    public bool IsEffectiveFieldWriteRightGranted(string viewName, string fieldName) => Granted("fieldwrite", 0, viewName, fieldName);
    public bool GetEffectiveRecordSetRightWhereStmnt4View(string viewName) => Granted("recordset-view", 0, viewName);
    public bool GetEffectiveRecordSetRightSelectStmnt4Edit(string viewName) => Granted("recordset-edit", 0, viewName);
    public bool GetEffectiveRecordSetRightSelectStmnt4Delete(string viewName) => Granted("recordset-delete", 0, viewName);

    /// <summary>A fact of the user: a column of sys_users or sys_userdata named like the member.</summary>
    private string Fact([CallerMemberName] string column = "")
        => project.Scalar($"SELECT {column} FROM sys_users LEFT JOIN sys_userdata USING (name) WHERE name = @p0", name) as string ?? "";

    private bool Granted(string kind, long number = 0, string view = "", string field = "") => Convert.ToInt64(project.Scalar(
        "SELECT COUNT(*) FROM sys_rights WHERE kind = @p0 AND number = @p1 AND view = @p2 AND field = @p3" +
        " AND (principal = @p4 OR principal IN (SELECT grp FROM sys_group_members WHERE user = @p4))",
        kind, number, view, field, name)) > 0;
}
