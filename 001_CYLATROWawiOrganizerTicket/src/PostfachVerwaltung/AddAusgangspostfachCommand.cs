/*
 * Command that has the mailbox list controller add an outgoing mailbox whenever it runs; the
 * parameter is ignored and only this assembly can construct it.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

public class AddAusgangspostfachCommand : CommandBase
{
    private readonly PostfachListeViewController _controller;

    internal AddAusgangspostfachCommand(PostfachListeViewController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.AddSendPostfach();
    }
}
