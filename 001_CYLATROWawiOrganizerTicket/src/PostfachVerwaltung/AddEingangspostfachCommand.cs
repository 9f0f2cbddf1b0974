/*
 * Command that has the mailbox list controller add an incoming mailbox whenever it runs; the
 * command parameter is ignored.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

public class AddEingangspostfachCommand : CommandBase
{
    private readonly PostfachListeViewController _controller;

    public AddEingangspostfachCommand(PostfachListeViewController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.AddReceivePostfach();
    }
}
