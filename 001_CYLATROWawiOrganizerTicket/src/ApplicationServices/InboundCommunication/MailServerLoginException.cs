/*
 * Defines an exception for mail server login failures, with message, inner-exception and
 * serialization constructors.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    using System;
    using System.Runtime.Serialization;

    public class MailServerLoginException : Exception
    {
        /// <summary>
        /// Every constructor is internal, so only code in this assembly can create the exception.
        /// </summary>
        internal MailServerLoginException(string message)
            : base(message)
        {
        }

        internal MailServerLoginException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal MailServerLoginException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
