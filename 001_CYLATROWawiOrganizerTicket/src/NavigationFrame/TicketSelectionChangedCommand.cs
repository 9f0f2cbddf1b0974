/*
 * Turns the command parameter into a list of ticket entries and hands it to the controller as the
 * new selection. It then activates either the customer of the single selected ticket or an empty
 * customer key.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.AppState;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    /// <summary>
    ///     Command to handle the states of tickets which are active or in focus.
    /// </summary>
    public class TicketSelectionChangedCommand : CommandBase
    {
        private readonly TicketsystemController _controller;

        public TicketSelectionChangedCommand(TicketsystemController controller)
        {
            _controller = controller;
        }

        public override void Execute(object p)
        {
            var selectedItems = new List<TicketlisteEntity>();
            // A list or a single entry is accepted, and any other type or null yields an empty
            // selection.
            switch (p)
            {
                case IReadOnlyList<TicketlisteEntity> items:
                    selectedItems = items.ToList();
                    break;
                case TicketlisteEntity item:
                    selectedItems = new List<TicketlisteEntity> {item};
                    break;
            }

            _controller.UpdateSelectedTickets(selectedItems);

            // The default key is kept when zero or several tickets are selected, and also when the
            // one ticket has no customer key or a key that is not existing. For example, two
            // selected tickets always pass the default key.
            var kundeKey = new KundeKey();
            if (selectedItems.Count == 1)
            {
                if (selectedItems[0].CustomerKey.HasValue)
                {
                    var customerKey = new KundeKey(selectedItems[0].CustomerKey.Value);

                    if (customerKey.IsExisting)
                    {
                        kundeKey = customerKey;
                    }
                }
            }

            // Notify AppStateManager which also manages the current active Customer
            AppStateManager.Instance.Actions.ActivateKunde(kundeKey);
        }
    }
}
