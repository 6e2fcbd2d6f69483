// Part of the CRM client stand-in: the client's read-only collections (view configurations, relations,
// code lists, address blocks), counted from 1 and looked up by name.
namespace CrmClient;

public class ItemList<T>(IEnumerable<T> items, Func<T, string> nameOf) : NumberedList<T>(items.ToList()) where T : class
{
    /// <summary>The item of that name, or null.</summary>
    public T? ItemByName(string name) => ItemNamed(name, nameOf);
}

public partial class Project
{
    /// <summary>The configurations of all views of the project, in the order of sys_views.</summary>
    public ItemList<ViewConfig> ViewConfigs => new(Query("SELECT * FROM sys_views ORDER BY rowid").Select(r => new ViewConfig(this, r)), c => c.Name);
}
