/*
 * Empty message type published after the status list is saved.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

internal sealed class StatusVerwaltungSavedMessage;
