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
        CurrentRecordSet = config.CreateRecordSet(initialFilter);
    }

    public ViewConfig Config { get; }
    public string Name => Config.Name;
    public string Alias => Config.Alias;
    public string TagID => Config.TagID;
    public RecordSet CurrentRecordSet { get; internal set; }
    public Record? CurrentRecord => CurrentRecordSet.CurrentRecord();
}

public partial class ListViews
{
    internal readonly List<View> Views = [];

    public int Count => Views.Count;

    /// <summary>The view at the position, counted from 1.</summary>
    public View? Item(long index) => index >= 1 && index <= Views.Count ? Views[(int)index - 1] : null;

    public View? ActiveView => Views.LastOrDefault();
}

public partial class Project
{
    public ListViews ActiveViews { get; } = new();

    /// <summary>Opens a new view of the named configuration, filtered by the initial filter.</summary>
    public View OpenNewViewByName(string viewName, string initialFilter = "")
    {
        var view = new View(this, GetViewConfig(viewName), initialFilter);
        ActiveViews.Views.Add(view);
        return view;
    }
}
