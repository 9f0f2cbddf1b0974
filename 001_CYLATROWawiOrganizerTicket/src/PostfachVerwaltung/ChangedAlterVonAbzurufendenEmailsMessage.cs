/*
 * Message object that carries a collection of email inbound-channel keys; the constructor keeps
 * the caller's collection reference as is, so later changes to that collection show through
 * EingangskanalKeys.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung {
    internal sealed class ChangedAlterVonAbzurufendenEmailsMessage
    {
        internal ChangedAlterVonAbzurufendenEmailsMessage(ICollection<EmailEingangskanalKey> eingangskanalKeys)
        {
            EingangskanalKeys = eingangskanalKeys;
        }

        internal ICollection<EmailEingangskanalKey> EingangskanalKeys { get; }
    }
}
