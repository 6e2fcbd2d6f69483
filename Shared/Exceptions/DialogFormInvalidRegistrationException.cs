/*
 * An exception type with no state of its own; both constructors only forward their arguments to
 * System.Exception.
 */
using System;

namespace dravoBex.SDK.WindowsClient.Shared.Exceptions;

public class DialogFormInvalidRegistrationException : Exception
{
    public DialogFormInvalidRegistrationException(string message) : base(message)
    {
    }

    public DialogFormInvalidRegistrationException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
