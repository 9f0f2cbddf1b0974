/*
 * Exposes the mailbox list controller and the mailbox commands to the list view. When created, it
 * registers two cross view-model validation rules on the inherited validator.
 */
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListView
{
    public class PostfachListViewModel : WawiViewModelBase
    {
        internal PostfachListViewModel(IListViewController<TicketPostfachViewModel> availablePostfaecher,
            PostfachVerwaltungCommands commands)
        {
            AvailablePostfaecher = availablePostfaecher;
            Commands = commands;

            Validator.ValidationRules.Add(new CrossViewModelStandardValidationRule());
            Validator.ValidationRules.Add(new CrossViewModelNameValidationRule());
        }

        /// <summary>
        /// Unlike Commands, this property has a setter, so the list controller can be replaced
        /// after construction.
        /// </summary>
        public IListViewController<TicketPostfachViewModel> AvailablePostfaecher { get; set; }
        public PostfachVerwaltungCommands Commands { get; }
    }
}
