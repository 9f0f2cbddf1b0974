/*
 * Classifies a ticket selection as None, Single or Multiple. The explicit values 0, 1 and 2 make
 * the first two members equal to the selection count itself when cast to int. Multiple is fixed at
 * 2 for any larger selection, so numeric comparisons such as greater than Single still work.
 * Because None is 0, an uninitialized value of this type reads as None.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;

using System;
using DevExpress.Mvvm;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.License.Core.Enums;
using CYLATRO.Mvvm.Bindings.Validation;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kundenverwaltung.Kunden;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kundenverwaltung.KundenanschriftSpalten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Tickets;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.TicketVorgaenge;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Verkaufsverwaltung.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Model.TicketVorgaenge;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.WfOKontaktKundenAlarm;
using log4net;

public enum TicketSelectionCount
{
    None = 0,

    Single = 1,

    Multiple = 2,
}
