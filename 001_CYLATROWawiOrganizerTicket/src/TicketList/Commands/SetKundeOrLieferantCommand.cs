/*
 * Lets the user assign a customer and/or supplier to a selection of tickets from the ticket list
 * context menu. Execute opens a selection dialog through the dialog window service, and all later
 * work happens in the dialog's result callback. Only when the dialog ends with the commit command
 * does the callback collect the ticket keys, store the chosen contact keys through TicketService,
 * raise the change on the list controller and push the keys to the Vorgangserkennung worker. A new
 * dialog controller is created for each execution and disposed inside that callback.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class SetKundeOrLieferantCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
    {
        private readonly TicketListController _controller;
        private readonly TicketService _ticketService;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly IVorgangserkennungWorker _vorgangserkennungWorker;
        private readonly ICustomerService _customerService;

        internal SetKundeOrLieferantCommand(
            TicketListController controller,
            TicketService ticketService,
            IDialogWindowService dialogWindowService,
            IVorgangserkennungWorker vorgangserkennungWorker,
            ICustomerService customerService) : base(default)
        {
            _controller = controller;
            _ticketService = ticketService;
            _dialogWindowService = dialogWindowService;
            _vorgangserkennungWorker = vorgangserkennungWorker;
            _customerService = customerService;
        }

        /// <summary>
        /// Enabled only for a non-null, non-empty selection in which every ticket has IsInPaperbin
        /// false; a null or empty selection yields false.
        /// </summary>
        public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            if (parameter is not null && parameter.Any())
            {
                return parameter.All(x => x.IsInPaperbin == false);
            }

            return false;
        }

        public override void Execute(IReadOnlyCollection<TicketlisteEntity> ticketEntities)
        {
            var dialogController = new SelectAnsprechpartnerDialogController(
                new SelectAnsprechpartnerController(_customerService));
            _dialogWindowService.Show(
                dialogController,
                new WindowSettings().WithTitle(Resources.KundeLieferantNachschlagenDialog_Titel),
                result =>
                {
                    // Any other closing command skips the update, so closing the dialog without
                    // committing leaves the tickets unchanged.
                    if (result.Command is CommitAnsprechpartnerCommand)
                    {
                        // A set, so entries sharing a ticket key collapse into one key for the
                        // update, the event and the worker.
                        HashSet<TicketKey> tickets =
                            new(ticketEntities.Select(ticketHeaderViewModel =>
                                new TicketKey(ticketHeaderViewModel.TicketKey)));

                        // Either result may be null; the null-conditional calls then pass a null
                        // key for that side to UpdateTicketKundeAndLieferant.
                        KundeViewModel? kunde = dialogController.ResultingKunde;
                        LieferantViewModel? lieferant = dialogController.ResultingLieferant;
                        _ticketService.UpdateTicketKundeAndLieferant(tickets, kunde?.GetKey(), lieferant?.GetKey());

                        // Raised after the service update with the same key set; the origin value
                        // tags the change as coming from the context menu.
                        _controller.RaiseTicketKundeLieferantChanged(new TicketAnsprechpartnerChangedEventArgs(tickets, TicketAnsprechpartnerChangedEventUrsprung.Kontextmenue));
                        // The same key set goes to the Vorgangserkennung worker after the event is
                        // raised.
                        _vorgangserkennungWorker.Push(tickets);
                    }

                    // Reached on both branches, so the dialog controller is released whether or
                    // not the user committed.
                    dialogController.Dispose();
                },
                null);
        }
    }
}
