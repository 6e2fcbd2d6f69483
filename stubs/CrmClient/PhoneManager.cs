// Part of the CRM client stand-in: its phone manager, whose call list holds the numbers dialled and the
// text messages sent (oldest first; the newest is the current entry).
namespace CrmClient;

public partial class Application
{
    private PhoneManager? phoneManager;
    public PhoneManager PhoneManager => phoneManager ??= new(this);
}

public class PhoneManager(Application app)
{
    /// <summary>The phone manager's menus: call, show record, complete, (re)allocate, reallocate, delete, options, refresh, save.</summary>
    private static readonly long[] Menus = [1, 2, 3, 5, 7, 8, 9, 10, 11];

    private readonly List<CallItem> calls = [];

    public CallList CallList => new(calls);

    public void Activate() => app.Shown.Add("Telefonmanager");

    public void Dial(string number) => calls.Add(new(number, "", 0));

    public void SendSMS(string number, string text) => calls.Add(new(number, text, 1));

    /// <summary>Runs a menu of the phone manager on the current entry: 1 dials its number again, 8 deletes it;
    /// the others open the phone manager's windows. False for a menu it does not have.</summary>
    public bool InvokeMenu(long menuId, bool synchron = false)
    {
        if (!Menus.Contains(menuId)) return false;
        var current = calls.LastOrDefault();
        if (menuId == 1 && current != null) Dial(current.Number);
        else if (menuId == 8 && current != null) calls.Remove(current);
        else app.Shown.Add($"Telefonmanager: Menü {menuId}");
        return true;
    }
}

public class CallList(List<CallItem> calls) : NumberedList<CallItem>(calls);

/// <summary>A call (Type 0) or a text message (Type 1).</summary>
public class CallItem(string number, string text, long type)
{
    public string Number => number;
    public string Text => text;
    public long Type => type;
}
