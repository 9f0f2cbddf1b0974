/*
 * Bundles the four group-tree commands into one view model so a view can bind to them. Every
 * command gets the same controller, and only the drop command also gets the user account and
 * message window services.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    public class GruppenTreeCommands : WawiViewModelBase
    {
        internal GruppenTreeCommands(GruppeTreeController controller, IUserAccountService userAccountService, IMessageWindowService messageWindowService)
        {
            AddGruppeCommand = new AddGruppeCommand(controller);
            DropOnGruppeTreeCommand = new DropOnGruppeTreeCommand(controller, userAccountService, messageWindowService);
            RemoveGruppeCommand = new RemoveGruppeCommand(controller);
            EditGruppeCommand = new EditGruppeCommand(controller);
        }

        /// <summary>
        /// These get-only properties are set once in the constructor, so bindings see the same
        /// command instances for the object's whole lifetime.
        /// </summary>
        public DropOnGruppeTreeCommand DropOnGruppeTreeCommand { get; }
        public RemoveGruppeCommand RemoveGruppeCommand { get; }
        public EditGruppeCommand EditGruppeCommand { get; }
        public AddGruppeCommand AddGruppeCommand { get; }
    }
}
