// Part of the CRM client stand-in: the application's active view and the view's further members (its
// primary-key filter state, an iterable copy of its set, menus, a new record in edit mode, the map mode).
// The client's map can't be had: the stand-in checks the address block and keeps the map's mode.
namespace CrmClient;

public partial class Application
{
    /// <summary>The active view of the current project; null without a project or view.</summary>
    public View? ActiveView => CurrentProject?.ActiveViews.ActiveView;
}

public partial class View
{
    /// <summary>The new record of StartEditNew.</summary>
    private Record? editNew;

    /// <summary>Whether the view's set is filtered to one primary key, as SetFilterByPrimaryKey filters it.</summary>
    public bool RowGUIDFilterActive => CurrentRecordSet.Where == $"[{Config.PrimaryKeyFldName}] = @p0";

    /// <summary>The view's records as a set with its own cursor.</summary>
    public RecordSet CurrentRecordSetIterable => CurrentRecordSet.CreateCopy();

    /// <summary>Runs the menu command in this view (activated first) as the client's InvokeMenu does; false for a closed view or an unknown menu.</summary>
    public bool InvokeMenu(long menuId, bool synchron) => Activate() && Project.App.InvokeMenu(menuId, synchron);

    /// <summary>Edit mode on a new record of the view's set; it is the CurrentRecord until it is saved.</summary>
    public bool StartEditNew()
    {
        editNew = CurrentRecordSet.NewRecord();
        return Editmode = true;
    }

    /// <summary>
    /// Shows the view as a map of the address block (the view's first one when none is given): the map's mode
    /// (the client's numbering) becomes ViewMode. An unknown address block or field is an error.
    /// </summary>
    public void SetViewModeToMap(long mode, string addressBlockId = "", int boundary = 0, string field = "", long threshold = 0, int aggregation = 0,
        long colorFrom = 0, uint transparencyFrom = 0, long colorTo = 0, uint transparencyTo = 0)
    {
        Config.AddressBlock("id", addressBlockId);
        if (field != "") Config.GetField(field);
        ViewMode = (int)mode;
    }
}
