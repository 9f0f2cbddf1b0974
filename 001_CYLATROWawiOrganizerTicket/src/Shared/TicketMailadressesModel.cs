/*
 * Read-only snapshot of a ticket's mail data: whether a customer and a supplier are assigned,
 * their addresses, and the ticket's messages. The two computed properties look at the newest
 * message by creation date to give its sender channel key and its reply-to channel keys.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
	internal sealed class TicketMailadressesModel
	{
		public TicketMailadressesModel(bool hatKunde, bool hatLieferant, IReadOnlyCollection<CustomerMailAdress> alleMailadressenDesKunden, 
		                               string lieferantenMailAdresse, IReadOnlyCollection<TicketdetailsNachricht> nachrichten)
		{
			HatKunde = hatKunde;
			HatLieferant = hatLieferant;
			AlleMailadressenDesKunden = alleMailadressenDesKunden;
			LieferantenMailAdresse = lieferantenMailAdresse;
			Nachrichten = nachrichten;
		}

		public IReadOnlyCollection<TicketdetailsNachricht> Nachrichten { get; }

		public bool HatKunde { get; }
		public IReadOnlyCollection<CustomerMailAdress> AlleMailadressenDesKunden { get; }

		public string LieferantenMailAdresse { get; }
		public bool HatLieferant { get; }

		/// <summary>
		/// Both properties sort again on every read and call First, so an empty Nachrichten throws
		/// InvalidOperationException; a newest message without a sender channel yields null here.
		/// </summary>
		public AntwortkanalKey NeuesteNachrichtAbsenderAntwortkanalKey 
			=> Nachrichten.OrderByDescending(x => x.Erstelldatum).First().AbsenderAntwortkanal?.Key;

		public List<AntwortkanalKey> NeuesteNachrichtAntwortAnAntwortkanalKeys =>
			Nachrichten.OrderByDescending(x => x.Erstelldatum).First().AntwortAnResponseChannel.Select(x => x.Key)
				.ToList();
	}
}
