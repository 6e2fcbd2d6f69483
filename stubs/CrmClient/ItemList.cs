// Part of the CRM client stand-in: the client's read-only collections (view configurations, relations,
// code lists, address blocks), counted from 1 and looked up by name.
namespace CrmClient;

public class ItemList<T>(IEnumerable<T> items, Func<T, string> nameOf) where T : class
{
    internal readonly List<T> Items = items.ToList();

    public long Count => Items.Count;

    /// <summary>The item at the position, counted from 1, or null.</summary>
    public T? Item(long index) => index >= 1 && index <= Items.Count ? Items[(int)index - 1] : null;

    /// <summary>The item of that name, or null.</summary>
    public T? ItemByName(string name) => Items.FirstOrDefault(i => string.Equals(nameOf(i), name, StringComparison.OrdinalIgnoreCase));
}

public partial class Project
{
    /// <summary>The configurations of all views of the project, in the order of sys_views.</summary>
    public ItemList<ViewConfig> ViewConfigs => new(Query("SELECT * FROM sys_views ORDER BY rowid").Select(r => new ViewConfig(this, r)), c => c.Name);
}
