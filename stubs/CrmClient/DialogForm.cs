// Part of the CRM client stand-in: the client's dialog component (cmdi*.dll), registered when the client
// starts, and its dialog form: fields (variables), buttons (functions) and timers that call the advised sink.
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CrmClient;

public partial class Application
{
    /// <summary>Where the dialog component's type library is registered (32-bit view of HKEY_CLASSES_ROOT).</summary>
    public const string DialogTypeLibKey = @"TypeLib\{B6ACED0F-DF16-4C72-9C78-C3CFC3C9AD83}\1.0\0\win32";

    /// <summary>Puts the dialog component of this version into AppDir and registers its path.</summary>
    partial void OnStart()
    {
        var component = Path.Combine(AppDir, $"cmdi{ProductVersion >> 16}.dll");
        File.WriteAllText(component, "Dialogkomponente des CRM-Clients (Stand-in)");
        using var root = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
        using var key = root.CreateSubKey(DialogTypeLibKey);
        key.SetValue("", component);
    }

    /// <summary>A new, empty dialog form.</summary>
    public DialogForm DialogForm => new(this);
}

public class DialogForm(Application app) : IConnectionPointContainer, IConnectionPoint
{
    private static readonly Guid EventsIID = new("BFADB1E0-FEEE-492E-B1DA-F5749AE96BD0");
    private readonly Dictionary<int, object> sinks = [];
    private int lastCookie;
    private readonly List<Variable> variables = [];
    private readonly List<Function> functions = [];
    private readonly List<(string Name, long Seconds)> timers = [];
    private readonly List<System.Threading.Timer> running = [];
    private readonly ManualResetEventSlim closed = new(true);
    private Form? window;

    private class Variable(string name, string type, long length, long precision, string value)
    {
        public string Name { get; } = name;
        public string Value { get; set; } = value;
        public List<string> Items { get; } = [];
        public Control? Control { get; set; }

        /// <summary>The contents as the variable's type has them: a date, a truth value, a number or text.</summary>
        public object? Variant()
        {
            var culture = CultureInfo.GetCultureInfo("de-DE");
            var kind = type.ToUpperInvariant();
            if (kind.StartsWith("DATE")) return DateTime.TryParse(Value, culture, DateTimeStyles.None, out var date) ? date : null;
            if (kind.StartsWith("BOOL")) return Value is "1" || Value.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (kind is "INT" or "INTEGER" or "LONG") return long.TryParse(Value, NumberStyles.Integer, culture, out var whole) ? whole : null;
            if (kind is "CURRENCY" or "DOUBLE" or "DECIMAL" or "NUMBER")
                return double.TryParse(Value, NumberStyles.Number, culture, out var number) ? Math.Round(number, (int)precision) : null;
            return Value;
        }

        public Control CreateControl()
        {
            Control control = Items.Count > 0 ? new ComboBox() : new TextBox { MaxLength = length > 0 ? (int)length : 32767 };
            (control as ComboBox)?.Items.AddRange(Items.ToArray<object>());
            control.Width = 240;
            control.Text = Value;
            control.TextChanged += (_, _) => Value = control.Text;
            return Control = control;
        }
    }

    private class Function(string name, string tooltip, bool causeCloseDialog, bool executeFct, long retValOnClose)
    {
        public string Name { get; } = name;
        public string Tooltip { get; } = tooltip;
        public bool CauseCloseDialog { get; } = causeCloseDialog;
        public bool ExecuteFct { get; } = executeFct;
        public long RetValOnClose { get; } = retValOnClose;
    }

    #region Connection point of the events (BFADB1E0-…)
    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        => ppCP = riid == EventsIID ? this : throw new COMException("Keine Verbindungsstelle für diese Schnittstelle.", unchecked((int)0x80040200));

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
    public void GetConnectionInterface(out Guid pIID) => pIID = EventsIID;
    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;
    public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();

    public void Advise(object pUnkSink, out int pdwCookie)
    {
        lock (sinks) sinks.Add(pdwCookie = ++lastCookie, pUnkSink);
    }

    public void Unadvise(int dwCookie)
    {
        lock (sinks)
            if (!sinks.Remove(dwCookie)) throw new COMException("Die Verbindung besteht nicht.", unchecked((int)0x80040200));
    }

    /// <summary>Calls the event (ExecuteFct, ExecuteFctRightClick, TimerEvent) at every advised sink, by name as IDispatch does.</summary>
    private void Raise(string eventName, string name)
    {
        object[] advised;
        lock (sinks) advised = sinks.Values.ToArray();
        foreach (var sink in advised) sink.GetType().InvokeMember(eventName, BindingFlags.InvokeMethod, null, sink, [name]);
    }
    #endregion

    #region Properties
    public string DialogTitle { get; set; } = "";
    public string DLIPath { get; set; } = "";
    public string IconPath { get; set; } = "";
    public short HeightInPixel { get; set; }
    public short WidthInPixel { get; set; }
    public long ShowResult { get; set; }
    public bool Sizable { get; set; }
    public bool SizeToContent { get; set; }
    public int IsShowing => window != null ? 1 : 0;
    #endregion

    #region Definitions
    public void DefineVariableStart() => variables.Clear();

    public void DefineVariable(string name, long id, string type, long length, long precision, string defaultValue)
        => variables.Add(new Variable(name, type, length, precision, defaultValue));

    /// <summary>items: separated by blanks. 0 when the variable exists.</summary>
    public long DefineComboboxItems(string fieldName, string items)
    {
        if (Find(fieldName) is not { } variable) return 1;
        variable.Items.AddRange(items.Split([' '], StringSplitOptions.RemoveEmptyEntries));
        return 0;
    }

    public void DefineFctStart() => functions.Clear();

    /// <summary>executeFct: whether a click calls the sink's ExecuteFct.</summary>
    public void DefineFct(string name, string tooltip, bool causeCloseDialog, bool executeFct, long retValOnClose)
        => functions.Add(new Function(name, tooltip, causeCloseDialog, executeFct, retValOnClose));

    /// <summary>While the dialog shows, the sink's TimerEvent is called every that many seconds.</summary>
    public void AddTimer(string name, long seconds) => timers.Add((name, seconds));

    private Variable? Find(string name) => variables.FirstOrDefault(v => v.Name == name);
    #endregion

    #region Contents (0 = ok)
    public long SetVariableContents(string name, string content)
    {
        if (Find(name) is not { } variable) return 1;
        variable.Value = content;
        if (window != null && variable.Control is { IsDisposed: false } control) control.Invoke(new Action(() => control.Text = content));
        return 0;
    }

    public long GetVariableContents(string name, ref string contents)
    {
        if (Find(name) is not { } variable) return 1;
        contents = variable.Value;
        return 0;
    }

    public long GetVariableContentsVariant(string name, ref object? contents)
    {
        if (Find(name) is not { } variable) return 1;
        contents = variable.Variant();
        return 0;
    }
    #endregion

    #region Window
    /// <summary>What a function's button does: calls the sink (left or right click) and, for a closing function, closes with its value.</summary>
    public void Click(string functionName, bool rightClick = false)
    {
        var function = functions.FirstOrDefault(f => f.Name == functionName)
            ?? throw new COMException($"Die Funktion '{functionName}' gibt es im Dialog nicht.");
        if (function.ExecuteFct) Raise(rightClick ? "ExecuteFctRightClick" : "ExecuteFct", functionName);
        if (!function.CauseCloseDialog || rightClick) return;
        ShowResult = function.RetValOnClose;
        Close();
    }

    /// <summary>Shows the window on a thread of its own and returns; its timers start.</summary>
    public void ShowModeless()
    {
        if (window != null) return;
        app.Shown.Add($"DialogForm|{DialogTitle}|{string.Join(",", variables.Select(v => v.Name))}|{string.Join(",", functions.Select(f => f.Name))}");
        var shown = new ManualResetEventSlim();
        closed.Reset();
        var thread = new Thread(() =>
        {
            using var form = CreateWindow();
            form.Shown += (_, _) =>
            {
                window = form;
                shown.Set();
            };
            form.FormClosed += (_, _) =>
            {
                window = null;
                lock (running) running.ForEach(t => t.Dispose());
                closed.Set();
            };
            System.Windows.Forms.Application.Run(form);
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        shown.Wait();
        lock (running)
            running.AddRange(timers.Select(t => new System.Threading.Timer(_ => Tick(t.Name), null, t.Seconds * 1000, t.Seconds * 1000)));
    }

    /// <summary>A timer ran out: the sink hears of it while the client runs; a stopped client's dialog closes.</summary>
    private void Tick(string name)
    {
        if (AppDomain.CurrentDomain.GetData(Application.ProgID) == app) Raise("TimerEvent", name);
        else Close();
    }

    /// <summary>Shows the window and returns when it is closed.</summary>
    public void Show()
    {
        ShowModeless();
        closed.Wait();
    }

    public void Close() => OnWindow(form => form.Close());

    /// <summary>Runs the action on the shown window's thread; nothing while no window is shown.</summary>
    private void OnWindow(Action<Form> action)
    {
        if (window is { } form) form.Invoke(new Action(() => action(form)));
    }

    /// <summary>Builds the window's fields and buttons anew from the definitions.</summary>
    public void Layout() => OnWindow(form =>
    {
        while (form.Controls.Count > 0) form.Controls[0].Dispose();
        AddControls(form);
    });

    /// <summary>Brings the window to the front and gives its active control the keyboard (Activate alone only asks a window manager).</summary>
    public void SetForeground() => OnWindow(form =>
    {
        form.BringToFront();
        form.Activate();
        form.ActiveControl?.Focus();
    });

    /// <summary>Shows the variables' contents in their controls.</summary>
    public void Update() => OnWindow(_ => variables.ForEach(v => { if (v.Control != null) v.Control.Text = v.Value; }));

    /// <summary>0 when the variable exists (its control focused, its text selected if asked), 1 otherwise.</summary>
    public int SetFocusToField(string name, bool selectText)
    {
        if (Find(name) is not { } variable) return 1;
        OnWindow(_ =>
        {
            variable.Control?.Focus();
            if (selectText) (variable.Control as TextBoxBase)?.SelectAll();
        });
        return 0;
    }

    private Form CreateWindow()
    {
        var form = new Form
        {
            Text = DialogTitle, AutoSize = SizeToContent, StartPosition = FormStartPosition.CenterScreen,
            FormBorderStyle = Sizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog,
        };
        if (WidthInPixel > 0) form.Width = WidthInPixel;
        if (HeightInPixel > 0) form.Height = HeightInPixel;
        if (File.Exists(IconPath)) form.Icon = new Icon(IconPath);
        AddControls(form);
        return form;
    }

    private void AddControls(Form form)
    {
        var fields = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
        foreach (var variable in variables) fields.Controls.AddRange([new Label { Text = variable.Name, AutoSize = true }, variable.CreateControl()]);
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        var tips = new ToolTip();
        foreach (var function in functions)
        {
            var button = new Button { Text = function.Name, AutoSize = true };
            tips.SetToolTip(button, function.Tooltip);
            button.Click += (_, _) => Click(function.Name);
            button.MouseUp += (_, e) => { if (e.Button == MouseButtons.Right) Click(function.Name, true); };
            buttons.Controls.Add(button);
        }
        form.Controls.AddRange([fields, buttons]);
    }
    #endregion
}
