/*
 * Carries the values of a ticket in the create dialog as plain settable properties, with no logic
 * or validation of its own.
 */
using System;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
	internal class TicketData 
	{
		#region Public Properties


		public string HtmlText { get; set; }

		public string PlainText { get; set; }

		public string Titel { get; set; }

		public StatusModel Status { get; set; }

		public TicketPriority Prioritaet { get; set; }

		public User Bearbeiter { get; set; }

		public bool WiedervorlageAktiv { get; set; }

		/// <summary>
		/// Nullable, so a follow-up can be marked active without a date. Nothing here keeps this
		/// value consistent with WiedervorlageAktiv.
		/// </summary>
		public DateTime? WiedervorlageDatum { get; set; }
		/// <summary>
		/// Group changes are held as a change set rather than as a final list of groups.
		/// </summary>
		public IChangeSet<GruppeModel> GruppenChangeset { get; set; }

		public LieferantModel Lieferant { get; set; }

		public CustomerModel Kunde { get; set; }
		
		/// <summary>
		/// Attachments of the initial message, kept in a ChangeTrackingCollection rather than a
		/// plain list.
		/// </summary>
		public ChangeTrackingCollection<MessageAttachment> InitialeNachrichtAnhaenge { get; set; }

		public TicketItemKey InitialeNachrichtKey { get; set; }

		public bool UpdateMessageData { get; set; }

		public TicketKey Key { get; set; }
		
		public int MessagesCount { get; set; }

		public string EindeutigeId { get; set; }

		#endregion Public Properties

	}
}
