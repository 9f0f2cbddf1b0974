/*
 * Maps domain objects to the entries of the ticket details list: a logged call becomes a
 * TicketdetailsTelefonat, and a message of a loaded TicketAggregate becomes a
 * TicketdetailsNachricht. Creators are reduced to key and name, and a missing creator stays null.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>Turns stored messages and calls into the entries the details list.</summary>
    public static class TicketForUiFactory
    {
        /// <summary>
        /// The entry keeps only the attachment flag and the call's key, not the files themselves.
        /// </summary>
        public static TicketdetailsTelefonat CreateTelefonatFrom(Telefonat telefonat) =>
            new(telefonat.User is null ? null : new ErstellerDataForUi(telefonat.User.Key, telefonat.User.Name), telefonat.CreationDate, telefonat.Direction,
                telefonat.Telefonnummer, telefonat.HasAttachments(), telefonat.Key);

        /// <summary>
        /// The receive, send and creation dates all take the message's single CreationDate. The
        /// initial-message flag compares references with GetInitialMessage, so the message must be
        /// one of ticket.Messages itself, not a copy. Without a subject, both subject texts are
        /// null.
        /// </summary>
        public static TicketdetailsNachricht CreateNachrichtFrom(TicketAggregate ticket, Message message) =>
            new()
            {
                Key = message.Key,
                TicketKey = ticket.Key,
                Ersteller = message.Creator is null ? null : new ErstellerDataForUi(message.Creator.Key, message.Creator.Name),
                Erstelldatum = message.CreationDate,
                Empfangsdatum = message.CreationDate,
                Sendedatum = message.CreationDate,
                Richtung = message.Direction,
                Betreff = message.Subject?.UserInputSubject,
                BetreffMitEindeutigerId = message.Subject?.ToString(),
                Empfaenger = message.Empfaenger.Select(c => c.ResponseAddress).ToList(),
                Cc = message.Cc.Select(c => new CcForUi(c.ResponseAddress)).ToList(),
                AbsenderAntwortkanal = message.AbsenderAntwortkanal,
                AntwortAnResponseChannel = message.AntwortAnAntwortkanal,
                EmailEingangskanalKey = message.EmailEingangskanalKey,
                EmailAusgangskanalKey = message.EmailAusgangskanalKey,
                IstInitialeNachrichtDesTickets = ReferenceEquals(ticket.GetInitialMessage(), message),
                HatVorgaengeZugeordnet = message.Vorgaenge.Count > 0,
                EingebetteteBilderAnzeigen = message.EingebetteteBilderAnzeigen,
            };
    }
}
