// Part of the CRM client stand-in: the client's generic result rows (DataItem, a row of named values)
// and their collection with a cursor (DataCollection), as its services hand them to scripts.
using System.Runtime.InteropServices;

namespace CrmClient;

public class DataItem(IDictionary<string, object?> values)
{
    internal IDictionary<string, object?> Values { get; } = new Dictionary<string, object?>(values, StringComparer.OrdinalIgnoreCase);

    public object? GetContentsValueByName(string fieldName) => Values.TryGetValue(fieldName, out var value)
        ? value
        : throw new COMException($"Das Feld '{fieldName}' gibt es in diesem Eintrag nicht.");
}

public class DataCollection(IEnumerable<DataItem> items)
{
    internal readonly List<DataItem> Items = items.ToList();
    private int position;

    public long Count => Items.Count;
    public DataItem? CurrentItem => position >= 0 && position < Items.Count ? Items[position] : null;

    public bool MoveFirst() => MoveTo(0);
    public bool MoveLast() => MoveTo(Items.Count - 1);
    public bool MoveNext() => MoveTo(position + 1);
    public bool MovePrevious() => MoveTo(position - 1);

    private bool MoveTo(int index)
    {
        if (index < 0 || index >= Items.Count) return false;
        position = index;
        return true;
    }
}
