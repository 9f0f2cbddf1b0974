/*
 * Signals a failed login to a mail server; all constructors are internal, so only this assembly
 * creates it, with an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;

public class MailServerLoginException : Exception
{
    internal MailServerLoginException(String message) : base(message)
    {
    }

    internal MailServerLoginException(String message, Exception innerException) : base(message, innerException)
    {
    }

    internal MailServerLoginException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}
