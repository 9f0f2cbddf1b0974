/*
 * Groups the assignee update command and the set-current-user-as-agent command into one view
 * model, so a view can bind both through one object; both are set at construction and cannot be
 * replaced.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public sealed class TicketInformationsCommands : WawiViewModelBase
    {
        public UpdateAssigneeCommand UpdateAssigneeCommand { get; }
        public SetCurrentUserAsAgentCommand SetCurrentUserAsAgentCommand { get; }
        public TicketInformationsCommands(UpdateAssigneeCommand updateAssigneeCommand, SetCurrentUserAsAgentCommand setCurrentUserAsAgentCommand)
        {
            UpdateAssigneeCommand = updateAssigneeCommand;
            SetCurrentUserAsAgentCommand = setCurrentUserAsAgentCommand;
        }
    }
}
