// Part of the CRM client stand-in: the data of the company that runs the project (tables sys_company and
// sys_company_userdefined).
using System.Runtime.CompilerServices;

namespace CrmClient;

public partial class Project
{
    /// <summary>
    /// Name through EMail each query sys_company for the column named like the property, giving
    /// empty when not text; UserDefined reads sys_company_userdefined rows in rowid order.
    /// </summary>
    public CompanyInfo CompanyInfo => new(this);
}

public class CompanyInfo(Project project)
{
    public string Name => Field();
    public string Street => Field();
    public string ZIP => Field();
    public string City => Field();
    public string Country => Field();
    public string Phone => Field();
    public string EMail => Field();

    public CompanyInfoUserDefined UserDefined => new(project.Query("SELECT key, value, type FROM sys_company_userdefined ORDER BY rowid")
        .Select(r => new CompanyInfoUserDefinedItem((string)r["key"]!, r["value"] as string ?? "", (long)r["type"]!)).ToList());

    private string Field([CallerMemberName] string column = "") => project.Scalar($"SELECT {column} FROM sys_company") as string ?? "";
}

public class CompanyInfoUserDefined(List<CompanyInfoUserDefinedItem> items) : NumberedList<CompanyInfoUserDefinedItem>(items)
{
    public CompanyInfoUserDefinedItem? ItemByName(string name) => ItemNamed(name, i => i.Key);
}

public class CompanyInfoUserDefinedItem(string key, string value, long type)
{
    public string Key => key;
    public string Value => value;
    public long Type => type;
}
