// Part of the CRM client stand-in: the base of its small collections, whose items the client numbers
// from 1 (Count, Item).
namespace CrmClient;

public class NumberedList<T>(List<T> items) where T : class
{
    internal List<T> Items { get; } = items;

    public long Count => Items.Count;

    /// <summary>The item at a position from 1; none outside the list.</summary>
    public T? Item(long index) => At(Items, index);

    internal static T? At(List<T> items, long index) => index >= 1 && index <= items.Count ? items[(int)index - 1] : null;

    /// <summary>The first item of that name, case ignored.</summary>
    protected T? ItemNamed(string name, Func<T, string> nameOf)
        => Items.FirstOrDefault(i => string.Equals(nameOf(i), name, StringComparison.OrdinalIgnoreCase));

    protected bool Append(T item)
    {
        Items.Add(item);
        return true;
    }

    protected bool RemoveAt(long index)
    {
        if (At(Items, index) == null) return false;
        Items.RemoveAt((int)index - 1);
        return true;
    }
}
