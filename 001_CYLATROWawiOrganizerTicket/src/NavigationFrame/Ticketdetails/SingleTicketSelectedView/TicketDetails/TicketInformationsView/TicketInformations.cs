/*
 * Builds a read-only snapshot of one ticket for the ticket information view.
 * TicketInformationsModelFactory.CreateFrom reads a TicketdetailsModel and produces one
 * TicketInformationsModel. The key, contacts, priority and status are passed through as they are.
 * The Bearbeiter becomes a Benutzer that keeps only its key, each message becomes a Nachricht with
 * its creation date and response address, and each group becomes a Gruppe with its display text
 * and colour. All properties are get-only, so a new model is built from a fresh ticket rather than
 * updated in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    internal sealed class Benutzer
    {
        public Benutzer(BenutzerKey key)
        {
            Key = key;
        }

        public BenutzerKey Key { get; }
    }

    internal sealed class Gruppe
    {
        public Gruppe(string text, HexadecimalColor farbe)
        {
            Text = text;
            Farbe = farbe;
        }

        public string Text { get; }

        public HexadecimalColor Farbe { get; }
    }

    internal sealed class Nachricht
    {
        public Nachricht(DateTime erstelldatum, string absenderMailAdresse)
        {
            Erstelldatum = erstelldatum;
            AbsenderMailAdresse = absenderMailAdresse;
        }

        public DateTime Erstelldatum { get; }

        public string AbsenderMailAdresse { get; }
    }

    internal sealed class TicketInformationsModel
    {
        public TicketInformationsModel(
            TicketKey key, 
            IKontaktModel kunde, 
            IKontaktModel lieferant, 
            Benutzer bearbeiter, 
            TicketPriority prioritaet,
            StatusKey statusKey,
            IReadOnlyCollection<Nachricht> nachrichten, 
            IReadOnlyCollection<Gruppe> gruppen)
        {
            Key = key;
            Kunde = kunde;
            Lieferant = lieferant;
            Bearbeiter = bearbeiter;
            Prioritaet = prioritaet;
            StatusKey = statusKey;
            Nachrichten = nachrichten;
            Gruppen = gruppen;
        }

        public TicketKey Key { get; }

        /// <summary>
        /// The Hat flags are computed from null checks on every read. A null Kunde, Lieferant or
        /// Bearbeiter from the source ticket therefore shows up as false here.
        /// </summary>
        public bool HatLieferant => Lieferant != null;

        public bool HatBearbeiter => Bearbeiter != null;

        public bool HatKunde => Kunde != null;

        public IKontaktModel Kunde { get; }

        public IKontaktModel Lieferant { get; }

        public Benutzer Bearbeiter { get; }

        public TicketPriority Prioritaet { get; }

        public StatusKey StatusKey { get; }

        public IReadOnlyCollection<Nachricht> Nachrichten { get; }

        public IReadOnlyCollection<Gruppe> Gruppen { get; }
    }

    internal static class TicketInformationsModelFactory
    {
        /// <summary>
        /// The message and group sequences are materialised with ToList. The model then holds fixed
        /// lists instead of deferred queries that would re-run against the source ticket each time
        /// they are enumerated.
        /// </summary>
        internal static TicketInformationsModel CreateFrom(TicketdetailsModel ticket)
        {
            // Bearbeiter is only dereferenced when ticket.HatBearbeiter is true. Otherwise null is
            // stored, and HatBearbeiter on the new model reports false.
            Benutzer bearbeiter = ticket.HatBearbeiter ? new Benutzer(ticket.Bearbeiter.Key) : null;
            var nachrichten = ticket.Nachrichten
                .Select(nachricht =>
                {
                    // The null-conditional gives a null AbsenderMailAdresse for a message without
                    // an AbsenderAntwortkanal, instead of throwing.
                    return new Nachricht(nachricht.Erstelldatum, nachricht.AbsenderAntwortkanal?.ResponseAddress);
                })
                .ToList();

            var gruppen = ticket.Gruppen
                .Select(gruppe =>
                {
                    return new Gruppe(gruppe.DisplayText, gruppe.Farbe);
                })
                .ToList();

            // ticket.Status is what fills the StatusKey property.
            return new TicketInformationsModel(ticket.Key, ticket.Kunde, ticket.Lieferant, bearbeiter, ticket.Prioritaet, ticket.Status, nachrichten, gruppen);
        }
    }
}
