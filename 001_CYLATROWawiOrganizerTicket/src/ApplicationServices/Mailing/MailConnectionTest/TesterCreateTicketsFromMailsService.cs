/*
 * Stands in for ticket creation during connection tests. It gives the input channels a non-null
 * service without persisting anything.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing.MailConnectionTest
{
	public class TesterCreateTicketsFromMailsService : ICreateTicketsFromMailsService
	{
		/// <summary>
		/// Ignores every argument and returns a result with empty created and updated key lists and
		/// empty not-persisted sets, so callers see no tickets and no errors.
		/// </summary>
		public CreatedAndUpdatedTickets CreateTicketsAndMessagesFromMails(IList<Email> emails, EmailEingangskanalModel model, User currentUser, HashSet<EmailUid> uidsOfNotCreatedTickets)
		{
			return CreatedAndUpdatedTickets.CreateForTicketCreationResult
				(new List<CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey>(), new List<CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey>(), new HashSet<NotPersistedTicket>(), new HashSet<NotPersistedMessage>());
		}
	}
}
