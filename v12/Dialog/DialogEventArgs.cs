/*
 * Arguments handed to a dialog function's handlers: whether the function was right-clicked.
 */
namespace dravoBex.SDK.WindowsClient.v12.Dialog;

public class DialogEventArgs
{
    /// <summary>
    ///     <c>true</c>, wenn die Funktion mit der rechten Maustaste ausgelöst wurde.
    /// </summary>
    public bool IsRightClicked { get; set; }
}
