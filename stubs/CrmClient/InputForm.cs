// Part of the CRM client stand-in: a view's input form. It shows the view's current record; its card
// pages, containers, fields and web elements are laid out in the project's sys_formelements.
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CrmClient;

public partial class View
{
    private InputForm? inputForm;

    /// <summary>The view's input form (one a view, whatever the mode).</summary>
    public InputForm CurrentInputForm(long mode) => inputForm ??= new InputForm(this);
}

public class InputForm
{
    private readonly View view;
    private List<Dictionary<string, object?>> elements = [];
    private readonly Dictionary<string, Control> controls = new(StringComparer.OrdinalIgnoreCase);
    private Record? record;

    internal InputForm(View view)
    {
        this.view = view;
        ConvertToLatestVersion();
    }

    /// <summary>Reads the form's layout as the project stores it now (the stand-in keeps one layout version).</summary>
    public void ConvertToLatestVersion() => elements = view.Project.Query("SELECT * FROM sys_formelements WHERE view = @p0 ORDER BY rowid", view.Name);

    /// <summary>The record the form shows, with the changes made in the form until it is saved or updated.</summary>
    private Record Record => record ??= view.CurrentRecord ?? throw new COMException($"Die Ansicht '{view.Name}' hat keinen aktuellen Datensatz.");

    public string ViewName => view.Name;

    #region Contents of the current record
    public string GetContentsByName(string name) => Record.GetContentsByName(name);
    public object? GetContentsValueByName(string fieldName) => Record.GetContentsValueByName(fieldName);
    public bool SetContentsByName(string name, string contents) => Record.SetContentsByName(name, contents);
    public bool SetContentsValueByName(string fieldName, object? contents) => Record.SetContentsValueByName(fieldName, contents);
    public string GetContentsByFormula(string formula) => Record.GetContentsByFormula(formula);
    public object? GetContentsValueByFormula(string formula) => Record.GetContentsValueByFormula(formula);

    public bool Save() => Record.Save();

    /// <summary>Shows the view's current record anew, as stored (changes not saved are dropped).</summary>
    public bool Update()
    {
        record = null;
        return true;
    }

    public bool UpdateAllContainers() => Update();
    #endregion

    #region Layout
    public ListContainers Containers => new(elements.Select(e => (string)e["container"]!).Distinct().ToList());
    public ListWebElements WebElements => new(elements.Where(e => (string?)e["kind"] == "webelement").Select(e => (string)e["name"]!).ToList());

    /// <summary>Whether the form has a card page of that title.</summary>
    public bool ActivateCardPage(string cardPageTitle) => elements.Any(e => (string?)e["cardpage"] == cardPageTitle);

    /// <summary>Whether the form lays out the field.</summary>
    public bool ShowField(string fieldName)
        => elements.Any(e => (string?)e["kind"] == "field" && string.Equals((string?)e["name"], fieldName, StringComparison.OrdinalIgnoreCase));

    public bool SetFocusToField(string fieldName, long selectText) => ShowField(fieldName);

    /// <summary>The window handle of the field's control (a text box with its contents); 0 when the form does not lay the field out.</summary>
    public IntPtr GetHwndByName(string fieldName) => !ShowField(fieldName) ? IntPtr.Zero
        : (controls.TryGetValue(fieldName, out var control) ? control : controls[fieldName] = new TextBox { Text = GetContentsByName(fieldName) }).Handle;

    /// <summary>Runs the context-menu command on the card page as the client's InvokeMenu does; false for an unknown page or menu.</summary>
    public bool InvokeContextMenu(string cardPageTitle, long menuId) => ActivateCardPage(cardPageTitle) && view.Project.App.InvokeMenu(menuId, true);
    #endregion

    /// <summary>The user picks one of the record set's records (by its primary key); null when cancelled.</summary>
    public Record? DialogSelectRecordDropDown(RecordSet recordSet, IntPtr parentControlHandle = default, string profileName = "", bool allowUserDefinedSortOrder = false)
        => recordSet.AskRecords("SelectRecordDropDown", "Datensatz auswählen", profileName, parentControlHandle, false).FirstOrDefault();
}

public class ListContainers(List<string> names)
{
    public Container? ItemByName(string name) => names.Contains(name) ? new Container(name) : null;
}

public class Container(string name)
{
    public string Name { get; } = name;
}

public class ListWebElements(List<string> ids)
{
    public WebElement? ItemByName(string webElementId) => ids.Contains(webElementId) ? new WebElement(webElementId) : null;
}

public class WebElement(string id)
{
    public string ID { get; } = id;
}
