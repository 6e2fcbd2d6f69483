// Part of the CRM client stand-in: a record set's dialogs (select records, the filter dialogs, the formula
// dialog). They ask the user as the client's other dialogs do. The plain form of the filter dialogs is a
// text box: the assistant and the general dialog take a condition, the SQL dialog a SELECT whose first
// column holds the primary keys (as SetFilterDirectSQL); the filter is written to the file as text.
using System.Windows.Forms;

namespace CrmClient;

public partial class RecordSet
{
    /// <summary>
    /// The user picks records of this set (several with multiple; a queued answer gives their primary keys,
    /// tab-separated); none when cancelled. title: the window title, further lines the prompt.
    /// </summary>
    internal List<Record> AskRecords(string dialog, string title, object? details, IntPtr parentHandle, bool multiple)
    {
        var records = Records.ToList();
        var lines = title.Split(['\n'], 2);
        var picked = Config.Project.App.AskUser<string?>(dialog, ViewName, records.Count.ToString(), details, parentHandle, owner =>
        {
            var list = new ListBox { SelectionMode = multiple ? SelectionMode.MultiExtended : SelectionMode.One };
            list.Items.AddRange(records.Select(r => $"{r.Key}: {string.Join(", ", r.Stored.Values.OfType<string>().Skip(1).Take(3))}").ToArray<object>());
            return Application.InputWindow(owner, lines[0], lines.Length > 1 ? lines[1] : "", list,
                () => string.Join("\t", list.SelectedIndices.Cast<int>().Select(i => records[i].Key)));
        })?.Split('\t') ?? [];
        return records.Where(r => picked.Contains(r.Key?.ToString())).ToList();
    }

    /// <summary>The record the user picks; null when cancelled.</summary>
    public Record? DialogSelectRecord(string windowTitle, bool allowUserDefinedSortOrder = true, IntPtr parentHandle = default)
        => AskRecords("SelectRecord", windowTitle, windowTitle, parentHandle, false).FirstOrDefault();

    /// <summary>A set of the records the user picks; null when cancelled.</summary>
    public RecordSet? DialogSelectRecordMultiple(string windowTitle, bool allowUserDefinedSortOrder = true, IntPtr parentHandle = default)
    {
        var picked = AskRecords("SelectRecordMultiple", windowTitle, windowTitle, parentHandle, true);
        if (picked.Count == 0) return null;
        var set = CreateCopy();
        set.SelectKeys(picked.Select(r => r.Key).ToList(), false);
        return set;
    }

    /// <summary>The filter the user enters, written to the file; "" when cancelled.</summary>
    private string AskFilter(string dialog, string windowTitle, string filterStatementFile, string prompt, IntPtr parentHandle)
    {
        var filter = Config.Project.App.AskUser<string?>(dialog, windowTitle, prompt, filterStatementFile, parentHandle,
            owner => Application.TextWindow(owner, windowTitle, prompt, "", true, 0)) ?? "";
        if (filter != "") File.WriteAllText(filterStatementFile, filter);
        return filter;
    }

    public string DialogFilterAssistant(string windowTitle, string filterStatementFile, bool disableAskString = false, IntPtr parentHandle = default)
        => AskFilter("FilterAssistant", windowTitle, filterStatementFile, $"Bedingung für '{ViewName}' (SQL, z. B. [Ort] = 'Wien'):", parentHandle);

    public string DialogFilterGeneral(string windowTitle, string filterStatementFile, bool disableAskString = false, IntPtr parentHandle = default)
        => AskFilter("FilterGeneral", windowTitle, filterStatementFile, $"Erweiterte Filterkriterien für '{ViewName}' (SQL-Bedingung):", parentHandle);

    public string DialogFilterSQLQuery(string windowTitle, string filterStatementFile, bool disableAskString = false, IntPtr parentHandle = default)
        => AskFilter("FilterSQLQuery", windowTitle, filterStatementFile, $"SELECT-Abfrage, deren erste Spalte die Schlüssel von '{ViewName}' liefert:", parentHandle);

    /// <summary>The formula the user confirms (the given one to start with); "" when cancelled.</summary>
    public string DialogEditFormula(string title, string formula, bool useRealData = false, long allowedResultType = 0, IntPtr parentHandle = default)
        => Config.Project.App.AskUser<string?>("EditFormula", title, formula, allowedResultType, parentHandle,
            owner => Application.TextWindow(owner, title, "Formel:", formula, true, 0)) ?? "";
}
