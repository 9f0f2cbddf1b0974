/*
 * Sealed exception that carries only a message, which it passes to the base Exception.
 */
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public sealed class MessageHubSubscriptionException : Exception
    {
        public MessageHubSubscriptionException(string message)
            : base(message)
        {
        }
    }
}
