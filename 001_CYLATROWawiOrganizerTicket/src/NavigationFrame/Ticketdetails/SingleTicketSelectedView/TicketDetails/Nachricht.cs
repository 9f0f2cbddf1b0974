/*
 * Holds the header data of one ticket message for the details view: identity, subject, direction,
 * timestamps, creator, inbound and outbound channel keys, reply channel and recipients, plus the
 * HatAnhaenge and HatVorgaenge flags. The constructor sets every value once.
 * EingebetteteBilderExplizitAnzeigen is the only property with a setter, so it is the one value
 * that can change on an existing message.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.EmailClient;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	internal class Nachricht
	{
		/// <summary>
		/// Parameters are matched to properties by name, not by position, since the assignment
		/// order differs from the parameter list; the email receive date and the creation date are
		/// kept separately.
		/// </summary>
		internal Nachricht(TicketItemKey key, string betreff, MessageDirection richtung,
			DateTime emailEmpfangsdatum, DateTime erstelldatum, Benutzer ersteller, Antwortkanal antwortkanal, EmailEingangskanalKey eingangskanalKey,
			AusgangskanalKey ausgangskanalKey, bool eingebetteteBilderExplizitAnzeigen,
			IReadOnlyCollection<Antwortkanal> cc, IReadOnlyCollection<Antwortkanal> bcc, string empfaenger, bool hatAnhaenge, bool hatVorgaenge)
		{
			Erstelldatum = erstelldatum;
			Richtung = richtung;
			Antwortkanal = antwortkanal;
			Ersteller = ersteller;
			AusgangskanalKey = ausgangskanalKey;
			EingebetteteBilderExplizitAnzeigen = eingebetteteBilderExplizitAnzeigen;
			Key = key;
			Betreff = betreff;
			Cc = cc;
			Bcc = bcc;
			Empfaenger = empfaenger;
			HatAnhaenge = hatAnhaenge;
			HatVorgaenge = hatVorgaenge;
			EingangskanalKey = eingangskanalKey;
			EmailEmpfangsdatum = emailEmpfangsdatum;
		}

		public DateTime Erstelldatum { get; }
		public MessageDirection Richtung { get; }
		public Antwortkanal Antwortkanal { get; }
		public Benutzer Ersteller { get; }
		public AusgangskanalKey AusgangskanalKey { get; }
		/// <summary>
		/// Settable, so the choice to show embedded images can be switched on a message that
		/// already exists.
		/// </summary>
		public bool EingebetteteBilderExplizitAnzeigen { get; set; }
		public TicketItemKey Key { get; }
		public string Betreff { get; }
		/// <summary>
		/// Cc and Bcc hold Antwortkanal entries, each with its own channel type, while Empfaenger
		/// is a single string.
		/// </summary>
		public IReadOnlyCollection<Antwortkanal> Cc { get; }
		public IReadOnlyCollection<Antwortkanal> Bcc { get; }
		public DateTime EmailEmpfangsdatum { get; }
		public EmailEingangskanalKey EingangskanalKey { get; }
		public string Empfaenger { get; }
		public bool HatAnhaenge { get; }
		public bool HatVorgaenge { get; }
	}
}
