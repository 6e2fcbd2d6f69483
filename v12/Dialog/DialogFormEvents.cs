/*
 * The sink that DialogForm advises at the dialog's connection point. The client calls ExecuteFct,
 * ExecuteFctRightClick and TimerEvent with the function's or timer's name, and each call raises the
 * matching event.
 */
using System.Runtime.InteropServices;

namespace dravoBex.SDK.WindowsClient.v12.Dialog;

/// <summary>
/// Ausgehende Schnittstelle des Dialogs.
/// </summary>
[ComVisible(true)]
[Guid("BFADB1E0-FEEE-492E-B1DA-F5749AE96BD0")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IDialogFormEvents
{
    [DispId(1)]
    void ExecuteFct(string name);

    [DispId(2)]
    void ExecuteFctRightClick(string name);

    [DispId(3)]
    void TimerEvent(string name);
}

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class DialogFormEvents : IDialogFormEvents
{
    public event Action<string>? ExecuteFctEvent;

    public event Action<string>? ExecuteFctRightClickEvent;

    public event Action<string>? TimerEventEvent;

    public void ExecuteFct(string name) => ExecuteFctEvent?.Invoke(name);

    public void ExecuteFctRightClick(string name) => ExecuteFctRightClickEvent?.Invoke(name);

    public void TimerEvent(string name) => TimerEventEvent?.Invoke(name);
}
