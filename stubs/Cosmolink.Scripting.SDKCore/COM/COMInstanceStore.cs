// Stand-in for the maker's script core library: keeps the wrappers that a wrapper created, so they
// are released together with it.
namespace Cosmolink.Scripting.SDKCore.COM;

public class COMInstanceStore : IDisposable
{
    private readonly List<IDisposable> instances = [];

    public void Add(IDisposable instance)
    {
        lock (instances) instances.Add(instance);
    }

    public void Dispose()
    {
        IDisposable[] all;
        lock (instances)
        {
            all = instances.ToArray();
            instances.Clear();
        }
        foreach (var instance in all) instance.Dispose();
    }
}
