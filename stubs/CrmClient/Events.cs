// Part of the CRM client stand-in: the events the client raises to the script runtime, which registers
// its handler at the client. An event object is an automation object (IDispatch) the runtime wraps.
using Cosmolink.Scripting.SDKCore.Interfaces;

namespace CrmClient;

public partial class Application
{
    /// <summary>The script runtime's handler of the client's events; a handler may cancel an event.</summary>
    public event Action<ClientEvent>? ScriptEvent;

    internal void Raise(ClientEvent clientEvent) => ScriptEvent?.Invoke(clientEvent);
}

/// <summary>An event of the client: a record being saved, with its changed fields.</summary>
public class ClientEvent : IDispatch
{
    internal ClientEvent(Project project, Record record, Record? stored, List<EventFieldChange> changes)
    {
        Project = project;
        Record1 = record;
        Record2 = stored;
        RecordSet = record.Owner;
        View = project.ActiveViews.Items.FirstOrDefault(v => v.CurrentRecordSet == record.Owner);
        ChangedFields = new ListEventFieldChange(changes);
    }

    public bool Cancel { get; set; }
    public string Data { get; set; } = "";
    public Project Project { get; }

    /// <summary>The record with its changes.</summary>
    public Record Record1 { get; }

    /// <summary>The record as stored before (none for a new record).</summary>
    public Record? Record2 { get; }

    public RecordSet? RecordSet { get; }
    public View? View { get; }
    public ListEventFieldChange ChangedFields { get; }
}

public class ListEventFieldChange(List<EventFieldChange> changes) : NumberedList<EventFieldChange>(changes);

public class EventFieldChange(string fieldname, string contentOld, string contentNew)
{
    public string Fieldname => fieldname;
    public string ContentOld => contentOld;
    public string ContentNew => contentNew;
}

public partial class Record
{
    /// <summary>Raises the saving event with the changed fields' old and new contents; false when a handler cancelled.</summary>
    private bool RaiseSaving()
    {
        var stored = Key == null ? null : new Record(Config, Key, Owner);
        var clientEvent = new ClientEvent(Config.Project, this, stored,
            Changes.Keys.Select(name => new EventFieldChange(name, stored?.GetContentsByName(name) ?? "", GetContentsByName(name))).ToList());
        Config.Project.App.Raise(clientEvent);
        return !clientEvent.Cancel;
    }
}
