/*
 * Forwards property reads and writes and method calls to a client dialog COM object through the
 * base class's invoke helpers, and receives that object's callbacks through a DialogFormEvents
 * sink attached to its connection point in the constructor. Script handlers are kept per function
 * or timer name in two dictionaries; a callback looks up its name and awaits each handler in the
 * order it was registered. One single-slot semaphore is shared by the timer, click and right-click
 * callbacks, so only one callback's handler list runs at a time. Handlers must be registered
 * before the client raises the matching event. Dispose detaches the sink and clears both maps.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;
using Cosmolink.Scripting.SDKCore.Interfaces;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using dravoBex.SDK.WindowsClient.v12.Dialog;
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;
using Serilog;

namespace dravoBex.SDK.WindowsClient.v12;

/// <summary>
///     Die Klasse <c>DialogForm</c> beschreibt die Eigenschaften und Funktionen der SQLOne-Standarddialoge.
/// </summary>
[SDKClass(SDKInitializationType = SDKInitializationType.SoftInit,
    SDKAvailability = SDKAvailability.OnlyClient)]
public class DialogForm : COMInstanceObject, ITypeScriptInstanceBindable
{
    /// <summary>
    /// Logger with this class as its source context; the Dispose method logs through the static Log
    /// instead.
    /// </summary>
    private static readonly ILogger log = Log.ForContext<DialogForm>();
    /// <summary>
    /// Connection point found on the COM object in the constructor; Dispose unadvises it, releases
    /// it and sets it to null, so a second Dispose skips that step.
    /// </summary>
    private IConnectionPoint connectionPoint;
    /// <summary>
    /// Cookie returned by Advise, kept only so Dispose can pass it to Unadvise on the same
    /// connection point.
    /// </summary>
    private readonly int sinkCookie;

    /// <summary>
    /// Passed as the first argument to every function and timer handler; it stays null until
    /// BindTypeScriptInstance is called, and handlers then receive null.
    /// </summary>
    [SDKIgnore] public IScriptObject TypeScriptInstance { get; private set; }

    [SDKIgnore]
    public void BindTypeScriptInstance(IScriptObject instance)
    {
        // Replaces any earlier instance, and later callbacks pass the new one to handlers.
        TypeScriptInstance = instance;
    }

    /// <summary>
    /// Sink object handed to the COM connection point; its three events are wired to the private
    /// callback methods below.
    /// </summary>
    private readonly DialogFormEvents sink = new();

    /// <summary>
    /// Function handlers keyed by the name given to DefineFct; the list allows several handlers per
    /// name, and they run in the order added.
    /// </summary>
    private readonly Dictionary<string, List<Func<IScriptObject, DialogEventArgs, Task>>> eventFctHandlers = new();

    /// <summary>
    /// Timer handlers keyed by the name given to AddTimer, with the same append-per-name behaviour
    /// as the function handlers.
    /// </summary>
    private readonly Dictionary<string, List<Func<IScriptObject, Task>>> eventTimerHandlers = new();

    /// <summary>
    /// Guards the body of Delay, so concurrent Delay calls pump messages one after another; the
    /// lock is released once the delay task is returned, not when it completes.
    /// </summary>
    private readonly object locker = new();

    /// <summary>
    /// Initial and maximum count are both 1, so at most one callback's handler list runs at a time;
    /// callbacks that arrive meanwhile wait asynchronously until Release.
    /// </summary>
    private readonly SemaphoreSlim callbackSemaphore = new(1, 1);


    [SDKIgnore]
    public DialogForm(object instance) : base(instance, true)
    {
        // A null instance is rejected before any COM call; the base constructor has already
        // received the value at this point.
        if (instance == null) throw new ArgumentNullException("Unable to create COM instance for dialog form");
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ", Thread.CurrentThread.GetApartmentState(),
            Environment.CurrentManagedThreadId);
        // The connection-point lookup uses an `as` cast, so the object must implement
        // IConnectionPointContainer for the following call to work.
        var cp = instance as IConnectionPointContainer;
        // Interface identifier of the outgoing event interface whose connection point is
        // requested.
        var guid = typeof(IDialogFormEvents).GUID;
        cp.FindConnectionPoint(ref guid, out connectionPoint);
        if (connectionPoint != null)
            try
            {
                // Advise registers the sink with the COM object and yields the cookie Dispose
                // needs; any COMException is rethrown with a message that keeps the original as
                // inner exception.
                connectionPoint.Advise(sink, out sinkCookie);
            }
            catch (COMException e)
            {
                throw new COMException("Cannot connect event sink to COM object (not registered?)", e);
            }

        if (sink != null)
        {
            // Event wiring runs even when no connection point was found, in which case the sink
            // never receives calls from the client.
            sink.ExecuteFctEvent += ExecuteFct;
            sink.ExecuteFctRightClickEvent += ExecuteFctRightClick;
            sink.TimerEventEvent += TimerEvent;
        }
    }

    
    /// <summary>
    /// Like the other properties here, each get and set goes straight to the COM object, so values
    /// are not cached and each access is a separate COM call.
    /// </summary>
    public string DialogTitle
    {
        get => InvokePropertyGet<string>();
        set => InvokePropertySet(value);
    }

    
    public string DLIPath
    {
        get => InvokePropertyGet<string>();
        set => InvokePropertySet(value);
    }

    
    public string IconPath
    {
        get => InvokePropertyGet<string>();
        set => InvokePropertySet(value);
    }

    
    public short HeightInPixel
    {
        get => InvokePropertyGet<short>();
        set => InvokePropertySet(value);
    }

    
    public long ShowResult
    {
        get => InvokePropertyGet<long>();
        set => InvokePropertySet(value);
    }

    
    public bool Sizable
    {
        get => InvokePropertyGet<bool>();
        set => InvokePropertySet(value);
    }

    
    public bool SizeToContent
    {
        get => InvokePropertyGet<bool>();
        set => InvokePropertySet(value);
    }

    
    public bool IsShowing
    {
        get
        {
            // The client reports the state as an integer; only 1 maps to true, so 0 or any other
            // value such as -1 yields false.
            var result = InvokePropertyGet<int>();
            if (result == 1) return true;
            return false;
        }
    }


    /// <summary>
    ///     Die Eigenschaft <c>WidthInPixel</c> setzt / liefert die Fensterbreite in Pixel.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Die anzuzeigende Fensterbreite in Pixeln. Der Standardwert ist <c>0</c> (Pixel).</item>
    ///     </list>
    /// </remarks>
    
    public short WidthInPixel
    {
        get => InvokePropertyGet<short>();
        set => InvokePropertySet(value);
    }
    


    /// <summary>
    ///     Die Methode <c>AddTimer</c> legt einen Zeitzähler an.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Name des Zeitzählers.</item>
    ///         <item>Die Zeitzählung in Sekunden.</item>
    ///         <item>Der Name der Funktion, welche durch Ablauf des Zeitzählers ausgeführt werden soll.</item>
    ///     </list>
    /// </remarks>
    
    public void AddTimer(string name, long seconds,
        [SDKParam(typeof(Action<DialogForm>))]
        Action<IScriptObject> action)
    {
        // Wraps the synchronous script action in a function that runs it and returns an already
        // completed task, so timers share one handler signature.
        Func<IScriptObject, Task> fct = arg =>
        {
            action(arg);
            return Task.CompletedTask;
        };
        AddTimer(name, seconds, fct);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AddTimer(string name, long seconds,
        [SDKParam(typeof(Func<DialogForm, Task>))]
        Func<IScriptObject, Task> action)
    {
        // A null action returns before the client is asked to create the timer, so nothing is
        // registered on either side.
        if (action == null) return;
        // The client creates the timer first; if this COM call throws, the handler is not bound.
        // Adding a second timer with an existing name appends its handler, and both run when that
        // name fires.
        InvokeAction(new object[] { name, seconds }, "AddTimer");
        BindTimerHandler(name, action);
    }


    [SDKIgnore]
    public void AddTimer(string name, long seconds, object action)
    {
        Func<IScriptObject, Task> fct;
        // A ClearScript JavaScript object flagged as a function is called dynamically and its
        // result awaited when it is a task (an async function's promise); any other object is
        // called dynamically and a completed task is returned instead.
        if (action is IJavaScriptObject javaScriptObject && javaScriptObject.Kind == JavaScriptObjectKind.Function)
            fct = async arg => { if (((dynamic)action)(arg) is Task task) await task; };
        else
            fct = arg =>
            {
                ((dynamic)action)(arg);
                return Task.CompletedTask;
            };
        AddTimer(name, seconds, fct);
    }

    private void BindFctHandler(string name, Func<IScriptObject, DialogEventArgs, Task> action)
    {
        // Appends when the name is already known, so repeated registrations under one name all
        // run, and duplicates of the same handler run twice.
        if (eventFctHandlers.ContainsKey(name))
        {
            eventFctHandlers[name].Add(action);
        }
        else
        {
            eventFctHandlers.Add(name, new List<Func<IScriptObject, DialogEventArgs, Task>> { action });
        }
    }

    /// <summary>
    /// Same append-or-create pattern as BindFctHandler, applied to the timer map.
    /// </summary>
    private void BindTimerHandler(string name, Func<IScriptObject, Task> action)
    {
        if (eventTimerHandlers.ContainsKey(name))
        {
            eventTimerHandlers[name].Add(action);
        }
        else
        {
            eventTimerHandlers.Add(name, new List<Func<IScriptObject, Task>> { action });
        }
    }

    /// <summary>
    ///     Die Methode <c>Close</c> schließt den Dialog.
    /// </summary>
    public void Close()
    {
        InvokeActionNoParam();
    }

    /// <summary>
    ///     Die Methode <c>DefineComboboxItems</c> fügt ComboboxItems hinzu.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>die Variable, die den ComboboxItem enthält.</item>
    ///         <item>Eine Leerstring getrenntet Liste der hinzuzufügenden Items.</item>
    ///     </list>
    /// </remarks>
    public long DefineComboboxItems(string fieldName, string items)
    {
        // Both arguments are passed unchanged and the client's numeric result is returned as is.
        return InvokeFunction<long>(new object[] { fieldName, items });
    }

    /// <summary>
    ///     Die Methode <c>DefineFct</c> fügt eine Funktion hinzu.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Der Funktionsname.</item>
    ///         <item>Der Tooltip-Text der Funktion.</item>
    ///         <item>die Standardfunktion kann mit Standardids's (z.B. ESC, Strg+W, ...) verknüpft werden.</item>
    ///         <item>Javascript Funktion, die aufgerufen wird, sobald die Funktion im Client aufgerufen wird.</item>
    ///         <item>Der Rückgabewert, wenn die Funktion mit einem Standardids verknüpft ist.</item>
    ///     </list>
    /// </remarks>
    public void DefineFct(string name, string tooltip, bool causeCloseDialog,
        [SDKParam(typeof(Action<DialogForm, DialogEventArgs>))]
        Action<IScriptObject, DialogEventArgs> action,
        long retValOnClose)
    {
        // Defines the function at the client and binds the action as a handler that completes at
        // once, as the IJavaScriptObject overload does with a script function.
        Func<IScriptObject, DialogEventArgs, Task> fct = (df, args) =>
        {
            action(df, args);
            return Task.CompletedTask;
        };
        InvokeAction(new object[] { name, tooltip, causeCloseDialog, action != null, retValOnClose }, "DefineFct");
        if (action != null) BindFctHandler(name, fct);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DefineFct(string name, string tooltip, bool causeCloseDialog,
        [SDKParam(typeof(Func<DialogForm, DialogEventArgs, Task>))]
        Func<IScriptObject, DialogEventArgs, Task> action,
        long retValOnClose)
    {
        // The async function is wrapped in a synchronous action that calls it without awaiting the
        // returned task.
        Action<IScriptObject, DialogEventArgs> fct = (df, args) => action(df, args);
        DefineFct(name, tooltip, causeCloseDialog, fct, retValOnClose);
    }

    [SDKIgnore]
    public void DefineFct(string name, string tooltip, bool causeCloseDialog, IJavaScriptObject action,
        long retValOnClose)
    {
        // Wraps the script function so it receives the dialog instance and event arguments; a
        // returned Task is awaited, and any exception is logged and swallowed, so one failing
        // handler does not stop later handlers in the same list.
        Func<IScriptObject, DialogEventArgs, Task> fct = async (df, args) =>
        {
            log.Debug("Funktion Internal Ausführung");
            try
            {
                var result = action.InvokeAsFunction(df, args);
                log.Debug("Funktion  ausgeführt");
                if (result is Task resultTask)
                {
                    await resultTask;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex, "Fehler bei der Internen Funktionsausführung");
            }
            
        };
        // The fourth argument tells the client whether a handler is bound.
        InvokeAction(new object[] { name, tooltip, causeCloseDialog, action != null, retValOnClose }, "DefineFct");
        // When action is null, the client still defines the function, but no handler is bound.
        if (action != null) BindFctHandler(name, fct);
    }
    
    

    /// <summary>
    ///     Die Methode <c>DefineFctStart</c> aktiviert den Dialog.
    /// </summary>
    public void DefineFctStart()
    {
        InvokeActionNoParam();
    }

    /// <summary>
    ///     Die Methoden <c>DefineVariable</c> definieren ein Dialogfeld dynamisch.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Das Dialogfeld, welches initialisiert werden soll.</item>
    ///         <item>Die anzuzeigende ID.</item>
    ///         <item>Der Datentyp des Feldes.</item>
    ///         <item>Die maximale Feldlänge.</item>
    ///         <item>Die Nachkommastellen, welche für Währungsdatentypen anzuzeigen sind.</item>
    ///         <item>Der Default-Inhalt, der im Dialogfeld anzuzeigen ist.</item>
    ///     </list>
    /// </remarks>
    public void DefineVariable(string name, long id, string type, long length, long precision, string defaultValue)
    {
        // The six values are forwarded positionally in the order the client expects.
        InvokeAction(new object[] { name, id, type, length, precision, defaultValue });
    }

    /// <summary>
    ///     Die Methode <c>DefineVariableStart</c> aktiviert den Dialog.
    /// </summary>
    public void DefineVariableStart()
    {
        InvokeActionNoParam();
    }

    /// <summary>
    ///     Die Methode <c>GetVariableContents</c> liefert den Inhalt einer Variablen.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Name der Variable.</item>
    ///     </list>
    /// </remarks>
    public string? GetVariableContents(string name)
    {
        // The second slot receives the field content from the client; it starts as an empty string
        // and is overwritten by the by-ref COM call.
        object[] parameters = { name, string.Empty };
        // ParameterModifier marks which arguments are passed by reference so the COM binder copies
        // the new value back into the array.
        var parameterModifiers = new ParameterModifier(2);
        // The second parameter is a "ref" parameter.
        parameterModifiers[1] = true;

        var result = InvokeFunction<long>(ref parameters, parameterModifiers);
        // A result of 0 means the read succeeded and parameters[1] holds the content; any other
        // result returns null, as does a null content.
        if (result == 0)
            return parameters[1]?.ToString();
        return null;
    }

    /// <summary>
    ///     Die Methode <c>GetVariableContentsVariant</c> liefert den Inhalt einer Variablen als Variant.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Der Name der Variable.</item>
    ///     </list>
    /// </remarks>
    public object? GetVariableContentsVariant(string name)
    {
        // Same by-ref pattern as GetVariableContents, but the slot starts as null so the client
        // can return any variant type.
        object[] parameters = { name, null};
        var parameterModifiers = new ParameterModifier(2);
        // The second parameter is a "ref" parameter.
        parameterModifiers[1] = true;

        var result = InvokeFunction<long>(ref parameters, parameterModifiers);
        // On success the variant is passed through ToJsCompatibleObject before it reaches the
        // script; a non-zero result returns null.
        if (result == 0)
            return parameters[1].ToJsCompatibleObject();
        return null;
    }

    /// <summary>
    ///     Die Methode <c>Layout()</c> veranlasst ein (Neu-)Erstellen.
    /// </summary>
    public void Layout()
    {
        InvokeActionNoParam();
    }

    /// <summary>
    ///     Die Methode <c>SetFocusToField</c> schaltet den Fokus in das angegebene Feld.
    /// </summary>
    public long SetFocusToField(string name, bool selectText)
    {
        // The client returns an int, which is widened to the long return type.
        return InvokeFunction<int>(new object[] { name, selectText });
    }
    
    /// <summary>
    ///     Die Methode <c>SetForeground</c> verschiebt den Dialog in Vordergrund.
    /// </summary>
    public void SetForeground()
    {
        InvokeActionNoParam();
    }
    
    /// <summary>
    ///     Die Methode <c>SetVariableContents</c> definiert den Inhalt einer Variablen.
    /// </summary>
    /// <remarks>
    ///     Parameter:
    ///     <list type="bullet">
    ///         <item>Der Name der Variable.</item>
    ///         <item>Der neue Inhalt.</item>
    ///     </list>
    /// </remarks>
    public long SetVariableContents(string name, string content)
    {
        // Returns the client's status value unchanged.
        return InvokeFunction<long>(new object[] { name, content });
    }
    
    /// <summary>
    ///     Die Methode <c>Show</c> zeigt den Dialog an.
    /// </summary>
    public Task Show()
    {
        // Task.Run makes the COM call on a thread-pool thread, which is in the multithreaded
        // apartment; the returned task completes only when the client's Show call returns.
        return Task.Run(() =>
        {
            // Logs apartment state and thread id so the thread handling the COM call can be
            // checked.
            log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ",
                Thread.CurrentThread.GetApartmentState(),
                Environment.CurrentManagedThreadId);
            InvokeActionNoParam();
        });
    }
    
    /// <summary>
    ///     Die Methode <c>ShowModeless</c> zeigt den Dialog an; im Gegensatz zu <c>Show</c> wird anschliessend das Programm fortgesetzt, wäherend der Dialog noch geöffnet ist.
    /// </summary>
    public void ShowModeless()
    {
        // Runs synchronously on the caller's thread, unlike Show.
        InvokeActionNoParam();
    }
    

    /// <summary>
    /// Pumps pending Windows messages once with Application.DoEvents, then returns a plain
    /// Task.Delay; the wait itself pumps no messages.
    /// </summary>
    public Task Delay(int milliseconds)
    {
        lock (locker)
        {
            log.Verbose("Delay");
            // Lets queued window messages, including client callbacks, be processed before the
            // delay starts.
            System.Windows.Forms.Application.DoEvents();
            return Task.Delay(milliseconds);
        }
    }

    /// <summary>
    ///     Die Methode <c>Update()</c> aktualisiert den Dialog.
    /// </summary>
    public void Update()
    {
        // Forwarded directly to the client's Update.
        InvokeActionNoParam();
    }

    /// <summary>
    /// Called by the sink with the name of the expired timer. Because the method is async void, the
    /// sink's call returns at the first await that does not complete at once.
    /// </summary>
    private async void TimerEvent(string name)
    {
        log.Debug("TimerEvent wird ausgeführt {Name}", name);
        // An unknown timer name returns before the semaphore is touched.
        if(!eventTimerHandlers.TryGetValue(name, out var timerEventHandlerList)) return;
        
        try
        {
            // Waits asynchronously for the shared semaphore, so a timer cannot run while a click
            // or another timer's handlers are still running.
            await callbackSemaphore.WaitAsync();
            
            foreach (var timerEventHandler in timerEventHandlerList)
            {
                // Handlers are awaited one after another in registration order; an exception from
                // a handler ends the loop and is logged, and the finally block still releases the semaphore.
                await timerEventHandler.Invoke(TypeScriptInstance);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex, "Fehler bei der Ausführung des Zeitzählers {Name}", name);
        }
        finally
        {
            // When the task is ready, release the semaphore. It is vital to ALWAYS release the semaphore when we are ready, or else we will end up with deadlocks.
            callbackSemaphore.Release();
        }
    }
    
    /// <summary>
    /// Called by the sink when a dialog function is triggered normally. A name without handlers
    /// logs and returns without waiting on the semaphore.
    /// </summary>
    private async void ExecuteFct(string name)
    {
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ",
            Thread.CurrentThread.GetApartmentState(),
            Environment.CurrentManagedThreadId);
        log.Debug("Aktionen wird ausgeführt {Name}", name);
        if(!eventFctHandlers.TryGetValue(name, out var formFctEventHandlerList))
        {
            log.Debug("{Name} es sind keine Aktionen deffiniert", name);
            return;
        }
            
        // One argument object is shared by every handler in the list, so a change made by one
        // handler is visible to the next.
        var eventArgs = new DialogEventArgs
        {
            IsRightClicked = false
            
        };
        
        try
        {
            // Shares the semaphore with timers and right-clicks, so a click that arrives during a
            // running timer handler waits until that handler finishes.
            await callbackSemaphore.WaitAsync();
            
            foreach (var formFctEventHandler in formFctEventHandlerList)
            {
                await formFctEventHandler.Invoke(TypeScriptInstance, eventArgs);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex, "Fehler bei der Ausführung der Aktionen {Name}", name);
        }
        finally
        {
            // When the task is ready, release the semaphore. It is vital to ALWAYS release the semaphore when we are ready, or else we will end up with deadlocks.
            callbackSemaphore.Release();
        }

        log.Debug("Aktionen ausgeführt {Name}", name);
    }

    /// <summary>
    /// Same flow as ExecuteFct, looking up the same handler map, except the event arguments report
    /// a right-click; handlers use IsRightClicked to tell the two cases apart.
    /// </summary>
    private async void ExecuteFctRightClick(string name)
    {
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ",
            Thread.CurrentThread.GetApartmentState(),
            Environment.CurrentManagedThreadId);
        log.Debug("Aktionen wird ausgeführt {Name}", name);
        if(!eventFctHandlers.TryGetValue(name, out var formFctEventHandlerList))
        {
            log.Debug("{Name} es sind keine Aktionen deffiniert", name);
            return;
        }
            
        var eventArgs = new DialogEventArgs
        {
            IsRightClicked = true
            
        };

        try
        {
            // Same serialization as the other callbacks: all handlers for this right-click finish
            // before any queued event starts.
            await callbackSemaphore.WaitAsync();
            
            foreach (var formFctEventHandler in formFctEventHandlerList)
            {
                await formFctEventHandler.Invoke(TypeScriptInstance, eventArgs);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex, "Fehler bei der Ausführung der Aktionen {Name}", name);
        }
        finally
        {
            // When the task is ready, release the semaphore. It is vital to ALWAYS release the semaphore when we are ready, or else we will end up with deadlocks.
            callbackSemaphore.Release();
        }

        log.Debug("Aktionen wurde ausgeführt {Name}", name);
    }


    /// <summary>
    /// Disposal steps run in order: unadvise and release the connection point, detach the sink
    /// events, clear the handler maps, then dispose the base object. Failures in the first two
    /// steps are logged and do not stop the later steps.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (connectionPoint != null)
            {
                // Unadvise needs the cookie from the constructor's Advise call, and must run
                // before the connection point is released.
                connectionPoint.Unadvise(sinkCookie);
                Marshal.ReleaseComObject(connectionPoint);
                connectionPoint = null;
            }
        }
        catch (Exception e)
        {
            Log.Error(e, "Freigabe des ConnectionPoint nicht möglich");
        }

        try
        {
            if (sink != null)
            {
                // Detaching the callbacks means events the sink still receives no longer reach the
                // script handlers.
                sink.ExecuteFctEvent -= ExecuteFct;
                sink.ExecuteFctRightClickEvent -= ExecuteFctRightClick;
                sink.TimerEventEvent -= TimerEvent;
            }
        }
        catch (Exception e)
        {
            Log.Error(e, "Freigabe der Sink.Events nicht möglich");
        }

        // Clearing the maps drops the references to script functions, so later callbacks with any
        // name find no handlers and return early.
        eventFctHandlers?.Clear();
        eventTimerHandlers?.Clear();
        base.Dispose(disposing);
    }
}
