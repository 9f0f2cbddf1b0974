/*
 * Bundles the command that deletes a mailbox and the two commands that add incoming and outgoing
 * mailboxes into one bindable view model. Each command is set once in the constructor and is
 * read-only afterwards.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    public class PostfachVerwaltungCommands : WawiViewModelBase
    {
        public PostfachVerwaltungCommands(DeleteReceivePostfachCommand deletePostfachCommand,
            AddEingangspostfachCommand addEingangspostfachCommand, AddAusgangspostfachCommand addAusgangspostfachCommand)
        {
            DeleteReceivePostfachCommand = deletePostfachCommand;
            AddEingangspostfachCommand = addEingangspostfachCommand;
            AddAusgangspostfachCommand = addAusgangspostfachCommand;
        }

        public AddEingangspostfachCommand AddEingangspostfachCommand { get; }

        public AddAusgangspostfachCommand AddAusgangspostfachCommand { get; }

        public DeleteReceivePostfachCommand DeleteReceivePostfachCommand { get; }
    }
}
