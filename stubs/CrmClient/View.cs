// Part of the CRM client stand-in: the views open in the project window, each on a view configuration
// with its current record set.
namespace CrmClient;

public partial class View
{
    internal readonly Project Project;

    internal View(Project project, ViewConfig config, string initialFilter)
    {
        Project = project;
        Config = config;
        TagID = config.TagID;
        CurrentRecordSet = config.CreateRecordSet(initialFilter);
    }

    public ViewConfig Config { get; }
    public string Name => Config.Name;
    public string Alias => Config.Alias;
    public string TagID { get; set; }
    public bool Editmode { get; set; }
    public int ViewMode { get; set; }
    public RecordSet CurrentRecordSet { get; internal set; }
    public Record? CurrentRecord => editNew is { Key: null } ? editNew : CurrentRecordSet.CurrentRecord();

    /// <summary>All records of the view; those of the filter are FilterRecCount.</summary>
    public long RecCount => Convert.ToInt64(Project.Scalar($"SELECT COUNT(*) FROM {Config.Table}"));
    public bool FilterActive => CurrentRecordSet.Where != RecordSet.All;
    public long FilterRecCount => CurrentRecordSet.RecCount;

    public RecordSet CurrentRecordSetCopy(object? cursorMode = null) => CurrentRecordSet.CreateCopy();

    /// <summary>Reads the view's records anew.</summary>
    public bool Update()
    {
        CurrentRecordSet.Requery();
        return true;
    }

    public bool Activate()
    {
        if (!Project.ActiveViews.Items.Contains(this)) return false;
        Project.ActiveViews.ActiveView = this;
        return true;
    }

    public void Close() => Project.ActiveViews.Close(this);
}

public class ListViews() : NumberedList<View>([])
{
    public View? ItemByName(string viewName) => Items.FirstOrDefault(v => v.Name == viewName);
    public View? ItemByTagID(string tagId) => Items.FirstOrDefault(v => v.TagID == tagId);

    public View? ActiveView { get; internal set; }

    public bool CloseView(long index) => Close(Item(index));
    public bool CloseActiveView() => Close(ActiveView);

    /// <summary>Closes the view; the last one opened becomes active when it was.</summary>
    internal bool Close(View? view)
    {
        if (view == null || !Items.Remove(view)) return false;
        if (ActiveView == view) ActiveView = Items.LastOrDefault();
        return true;
    }
}

public partial class Project
{
    public ListViews ActiveViews { get; } = new();

    /// <summary>Opens a new view of the named configuration, filtered by the initial filter, and activates it.</summary>
    public View OpenNewViewByName(string viewName, string initialFilter = "")
    {
        var view = new View(this, GetViewConfig(viewName), initialFilter);
        ActiveViews.Items.Add(view);
        return ActiveViews.ActiveView = view;
    }

    /// <summary>Activates the open view of that name, or opens one.</summary>
    public View OpenActiveViewByName(string viewName)
        => ActiveViews.ItemByName(viewName) is { } view && view.Activate() ? view : OpenNewViewByName(viewName);
}
