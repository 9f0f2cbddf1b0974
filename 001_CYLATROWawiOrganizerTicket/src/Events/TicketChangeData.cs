/*
 * Immutable bundle of one ticket's values, used as the payload of
 * TicketEditedThroughDialogMessage. The constructor copies each argument into a get-only property
 * without any checks. Status, Bearbeiter, Lieferant, Kunde and PlainText may therefore be null,
 * while Titel is declared non-null.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable
internal class TicketChangeData
{
    public TicketChangeData(
        TicketKey           key,
        Core.Contracts.Domain.IStatusAggregate? status,
        TicketPriority      prioritaet,
        User?               bearbeiter,
        CreateTicketDialog.DTO.EditTicketLieferant?              lieferant,
        CreateTicketDialog.DTO.EditTicketKunde?                 kunde,
        int                 messagesCount,
        string?             plainText,
        string              titel)
    {
        Key               = key;
        Status          = status;
        Prioritaet        = prioritaet;
        Bearbeiter        = bearbeiter;
        Lieferant         = lieferant;
        Kunde           = kunde;
        // No check keeps this count non-negative; it is stored exactly as given.
        MessagesCount     = messagesCount;
        // PlainText may be null, which is separate from the non-null Titel assigned next.
        PlainText         = plainText;
        Titel             = titel;
    }

    public TicketKey Key { get; }
    public Core.Contracts.Domain.IStatusAggregate? Status { get; }
    public TicketPriority Prioritaet { get; }
    public User? Bearbeiter { get; }
    public CreateTicketDialog.DTO.EditTicketLieferant? Lieferant { get; }
    public CreateTicketDialog.DTO.EditTicketKunde? Kunde { get; }
    public int MessagesCount { get; }
    public string? PlainText { get; }
    public string Titel { get; }
}
#nullable restore
