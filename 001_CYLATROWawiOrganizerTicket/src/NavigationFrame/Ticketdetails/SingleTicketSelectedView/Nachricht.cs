/*
 * Carries the data kept for one ticket message: its key, direction, creation time, linked
 * Vorgaenge and the flags EingebetteteBilderAnzeigen and HatUnterdrueckbareBilder.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    internal class Nachricht
    {
        public Nachricht(List<ZugeordneterVorgang> vorgaenge, TicketItemKey key, MessageDirection direction, DateTime erstelldatum, bool eingebetteteBilderAnzeigen, bool hatUnterdrueckbareBilder)
        {
            // The list is stored by reference, not copied, so later changes made by the caller
            // show through Vorgaenge.
            Vorgaenge = vorgaenge;
            Key = key;
            Direction = direction;
            Erstelldatum = erstelldatum;
            EingebetteteBilderAnzeigen = eingebetteteBilderAnzeigen;
            HatUnterdrueckbareBilder = hatUnterdrueckbareBilder;
        }

        public List<ZugeordneterVorgang> Vorgaenge { get; }

        public TicketItemKey Key { get; }

        /// <summary>
        /// The only property with a setter, so this flag can change after the message is created
        /// while everything else stays fixed.
        /// </summary>
        public bool EingebetteteBilderAnzeigen { get; set; }

        public MessageDirection Direction { get; }
        
        public DateTime Erstelldatum { get; }
        
        public bool HatUnterdrueckbareBilder { get; }
    }
}
