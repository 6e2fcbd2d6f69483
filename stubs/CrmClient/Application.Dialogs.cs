// Part of the CRM client stand-in: the client's dialogs (message, input, choice and select boxes, the
// address assistant, the wait dialog, the OAuth redirect). A queued user answer wins, else a window.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CrmClient;

public partial class Application
{
    /// <summary>Records the dialog in <see cref="Shown"/> and returns the queued answer or the window's.</summary>
    internal T AskUser<T>(string dialog, string title, string text, object? details, IntPtr parentHandle, Func<IWin32Window?, object?> window)
    {
        Shown.Add($"{dialog}|{title}|{text}|{details}" + (parentHandle == IntPtr.Zero ? "" : $"|{parentHandle}"));
        var answer = UserAnswers.Count > 0 ? UserAnswers.Dequeue() : window(Control.FromHandle(parentHandle));
        return (T)Convert.ChangeType(answer, typeof(T), CultureInfo.InvariantCulture);
    }

    /// <summary>A plain modal form with the prompt, one input control, OK and Cancel; null when cancelled.</summary>
    internal static string? InputWindow(IWin32Window? owner, string title, string prompt, Control input, Func<string> value)
    {
        using var form = new Form { Text = title, Width = 460, Height = 320, StartPosition = FormStartPosition.CenterParent };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
        input.Dock = DockStyle.Fill;
        form.Controls.AddRange([input, ok, cancel, new Label { Text = prompt, Dock = DockStyle.Top, AutoSize = true }]);
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        return form.ShowDialog(owner) == DialogResult.OK ? value() : null;
    }

    internal static string TextWindow(IWin32Window? owner, string title, string prompt, string defaultValue, bool multiline, int maxLength)
    {
        var box = new TextBox { Text = defaultValue, Multiline = multiline, ScrollBars = multiline ? ScrollBars.Both : ScrollBars.None, MaxLength = maxLength > 0 ? maxLength : 32767 };
        return InputWindow(owner, title, prompt, box, () => box.Text) ?? "";
    }

    private static string PickWindow(IWin32Window? owner, CommonDialog dialog, Func<string> value)
    {
        using (dialog) return dialog.ShowDialog(owner) == DialogResult.OK ? value() : "";
    }

    #region Message boxes
    /// <summary>A message box of the style's buttons and icon; its answer as a number.</summary>
    private static Func<IWin32Window?, object?> MessageWindow(string message, string title, uint style)
        => owner => MessageBox.Show(owner, message, title, (MessageBoxButtons)(style & 0xF), (MessageBoxIcon)(style & 0xF0));

    /// <summary>style: buttons in the low four bits, icon in the next four, as MessageBoxButtons/-Icon; the answer is the DialogResult.</summary>
    public int DialogMessageBox(string message, string title, uint style, IntPtr parentHandle = default)
        => AskUser<int>("MessageBox", title, message, style, parentHandle, MessageWindow(message, title, style));

    public int DialogMessageBoxAuto(string message, string title, uint style, string autoMessageId, IntPtr parentHandle = default)
        => AskUser<int>("MessageBoxAuto", title, message, $"{style} {autoMessageId}", parentHandle, MessageWindow(message, title, style));

    /// <summary>choices: tab-separated; the answer is the number of the chosen one (1…n), 0 when cancelled.</summary>
    public int DialogChoiceMessageBox(string message, string title, string choices, uint icon, bool enableCancel, IntPtr parentHandle = default)
    {
        var list = choices.Split('\t');
        var chosen = AskUser<string>("ChoiceMessageBox", title, message, choices, parentHandle, owner =>
        {
            var box = new ListBox();
            box.Items.AddRange(list);
            return InputWindow(owner, title, message, box, () => box.SelectedItem as string ?? "");
        });
        return Array.IndexOf(list, chosen) + 1;
    }
    #endregion

    #region Input and select boxes
    public string DialogInputBox(string prompt, string title = "", string defaultValue = "", int inputType = 0, int maxInputLenght = 0, IntPtr parentHandle = default)
        => Cut(AskUser<string>("InputBox", title, prompt, defaultValue, parentHandle, owner => TextWindow(owner, title, prompt, defaultValue, false, maxInputLenght)), maxInputLenght);

    public string DialogInputBoxMultiline(string prompt, string title = "", string defaultValue = "", string syntaxColoring = "", int maxInputLenght = 0, IntPtr parentHandle = default)
        => Cut(AskUser<string>("InputBoxMultiline", title, prompt, defaultValue, parentHandle, owner => TextWindow(owner, title, prompt, defaultValue, true, maxInputLenght)), maxInputLenght);

    private static string Cut(string text, int maxLength) => maxLength > 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;

    /// <summary>The address the user confirmed or edited; mode says what the assistant offers.</summary>
    public string DialogAddressAssistant(int mode, string inputAddress, IntPtr parentHandle = default)
        => AskUser<string>("AddressAssistant", "Adress-Assistent", inputAddress, mode, parentHandle,
            owner => TextWindow(owner, "Adress-Assistent", "Adresse prüfen:", inputAddress, true, 0));

    /// <summary>choices: tab-separated; sortChoices 1 ascending, 2 descending; several chosen come back tab-separated.</summary>
    public string DialogSelectString(string message, string choices, int sortChoices, bool allowMultiSelect, bool allowFilter, string profileKey, IntPtr parentHandle = default)
    {
        var list = choices.Split('\t').ToList();
        if (sortChoices != 0) list.Sort(StringComparer.CurrentCultureIgnoreCase);
        if (sortChoices == 2) list.Reverse();
        return AskUser<string>("SelectString", "", message, string.Join("\t", list), parentHandle, owner =>
        {
            var box = new ListBox { SelectionMode = allowMultiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
            box.Items.AddRange(list.ToArray<object>());
            return InputWindow(owner, "", message, box, () => string.Join("\t", box.SelectedItems.Cast<string>())) ?? "";
        });
    }

    public string DialogSelectFile(string title, bool openFileDlg, string initialPath, string fileFilter, long dwFlags, IntPtr parentHandle = default)
        => AskUser<string>("SelectFile", title, initialPath, fileFilter, parentHandle, owner =>
        {
            FileDialog dialog = openFileDlg ? new OpenFileDialog() : new SaveFileDialog();
            dialog.Title = title;
            dialog.InitialDirectory = initialPath;
            dialog.Filter = fileFilter.TrimEnd('|');
            return PickWindow(owner, dialog, () => dialog.FileName);
        });

    public string DialogSelectDir(string title, bool openFileDlg, string initialPath, long dwFlags, IntPtr parentHandle = default)
        => AskUser<string>("SelectDir", title, initialPath, null, parentHandle, owner =>
        {
            var dialog = new FolderBrowserDialog { Description = title, SelectedPath = initialPath };
            return PickWindow(owner, dialog, () => dialog.SelectedPath);
        });

    /// <summary>Colors as COLORREF (0x00BBGGRR); cancelled keeps the current color.</summary>
    public long DialogSelectColor(long currentColor = 0, long defaultColor = 0, IntPtr parentHandle = default)
        => AskUser<long>("SelectColor", "", "", currentColor, parentHandle, owner =>
        {
            using var dialog = new ColorDialog { Color = ColorTranslator.FromWin32((int)currentColor) };
            return dialog.ShowDialog(owner) == DialogResult.OK ? ColorTranslator.ToWin32(dialog.Color) : currentColor;
        });
    #endregion

    /// <summary>The address the browser was sent back to after the login at url; empty when it is not the redirect address.</summary>
    public string OAuthRedirectDialog(string url, string redirectUrl = "")
    {
        var answer = AskUser<string>("OAuthRedirect", "Anmeldung", url, redirectUrl, IntPtr.Zero,
            owner => TextWindow(owner, "Anmeldung", $"Bitte unter {url} anmelden und die Adresse einfügen, zu der der Browser danach wechselt:", "", false, 0));
        return answer.StartsWith(redirectUrl, StringComparison.OrdinalIgnoreCase) ? answer : "";
    }

    #region Wait dialog
    private Form? waitDialog;
    private bool waitAborted;

    public void StartWaitDlg(string text, bool cancel, long initialDelay = 0)
    {
        EndWaitDlg();
        waitAborted = false;
        waitDialog = new Form { Text = AppTitle, Width = 360, Height = 140, StartPosition = FormStartPosition.CenterScreen };
        waitDialog.Controls.Add(new Label { Dock = DockStyle.Fill });
        if (cancel)
        {
            var button = new Button { Text = "Abbrechen", Dock = DockStyle.Bottom };
            button.Click += (_, _) => waitAborted = true;
            waitDialog.Controls.Add(button);
        }
        SetWaitDlgText(text);
        waitDialog.Show();
    }

    public void SetWaitDlgText(string text)
    {
        Shown.Add($"WaitDlg|{AppTitle}|{text}|");
        if (waitDialog != null) waitDialog.Controls.OfType<Label>().First().Text = text;
        System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>Whether the user pressed Cancel in the wait dialog.</summary>
    public bool CheckAbortedWaitDlg()
    {
        System.Windows.Forms.Application.DoEvents();
        return waitAborted;
    }

    public void EndWaitDlg()
    {
        waitDialog?.Dispose();
        waitDialog = null;
    }
    #endregion
}
