/*
 * Carries an optional collection of email inbound-channel keys. The constructor stores the
 * reference as passed, which may be null.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable

internal sealed class ChangedAlterVonAbzurufendenEmailsMessage
{
    internal ChangedAlterVonAbzurufendenEmailsMessage(
        ICollection<EmailEingangskanalKey>? eingangskanalKeys)
    {
        EingangskanalKeys = eingangskanalKeys;
    }

    internal ICollection<EmailEingangskanalKey>? EingangskanalKeys { get; }
}
