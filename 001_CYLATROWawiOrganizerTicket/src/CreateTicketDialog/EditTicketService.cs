/*
 * Opens the ticket dialog in edit mode for one existing ticket. It loads that ticket's domain
 * object, fills the header texts and shows the dialog with a local callback. That callback either
 * saves the dialog's change set, publishes an edit message and may queue the ticket for
 * recognition again, or only reports a change to embedded-image display. The dialog controller is
 * created per call and disposed inside the callback.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.UploadConstraints;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal class EditTicketService : IEditTicketService
    {
        private readonly IControllerBuilder _controllerBuilder;
        private readonly IMessageHub _messageHub;
        private readonly IVorgangserkennungWorker _vorgangserkennungWorker;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly TicketService _ticketService;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;

        public EditTicketService
        (
            IDialogWindowService dialogWindowService,
            IControllerBuilder controllerBuilder,
            IMessageHub messageHub,
            IVorgangserkennungWorker vorgangserkennungWorker,
            TicketService ticketService,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            this._ticketService = ticketService;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _dialogWindowService = dialogWindowService;
            _controllerBuilder = controllerBuilder;
            _messageHub = messageHub;
            _vorgangserkennungWorker = vorgangserkennungWorker;
        }

        public void EditTicket(IUserAccount currentUser, TicketToEdit ticketToEdit)
        {
            var dialogController = _controllerBuilder.CreateControllerOfType<CreateTicketDialogController>();

            // Single() throws unless GetTickets yields exactly one ticket for this key and user,
            // so an unknown or duplicated key fails before the dialog opens.
            var ticketDomainObject = _ticketService.GetTickets(new HashSet<TicketKey> { ticketToEdit.TicketKey }, currentUser, _anhangWhitelistAggregate).Single();

            // Example: title "Printer" with TicketId "T-12" fills the header format with "Printer
            // (T-12)". A null or whitespace id uses "Printer" alone.
            var title = string.Format(Resources.TicketEditierenDialog_Header_Titel, string.IsNullOrWhiteSpace(ticketToEdit.TicketId) ? ticketToEdit.Title : ticketToEdit.Title + " ("+ ticketToEdit.TicketId + ")");
            var subtitle = string.Format(Resources.TicketEditierenDialog_Header_Untertitel, ticketToEdit.Title);
            // The ticket and header are handed over before Show, so the dialog opens already
            // populated.
            dialogController.SetTicketToEdit(ticketDomainObject);
            dialogController.SetHeaderInformations(title, subtitle);

            // The callback captures dialogController, ticketDomainObject and currentUser. Only a
            // CommitTicketDialogCommand result saves anything. Any other result publishes only
            // when the image-display setting was toggled.
            void OnDialogClosedSuccessfully(IDialogCommandViewModel result)
            {
                if (result.Command is CommitTicketDialogCommand)
                {
                    var changeSet = dialogController.GetTicketChangeSet();
                    // Status is dereferenced without a null check, so the change set must carry a
                    // status. Null Bearbeiter, Lieferant or Kunde pass null keys instead.
                    _ticketService.EditTicketFromDialog(
                        ticketToEdit.TicketKey,
                        changeSet.InitialeNachrichtKey,
                        changeSet.UpdateMessageData,
                        changeSet.PlainText,
                        changeSet.HtmlText,
                        changeSet.Status.Key,
                        changeSet.Prioritaet,
                        changeSet.Bearbeiter?.Key,
                        changeSet.WiedervorlageAktiv,
                        changeSet.WiedervorlageDatum,
                        changeSet.GruppenChangeset,
                        changeSet.Titel,
                        changeSet.InitialeNachrichtAnhaenge,
                        changeSet.Lieferant?.Key,
                        changeSet.Kunde?.Key,
                        currentUser.BenutzerKey);

                    _messageHub.Publish(new TicketEditedThroughDialogMessage(changeSet));

                    // ticketDomainObject still holds the state loaded before the dialog, which
                    // makes this comparison work. Example: customer 5 changed to 7 pushes the
                    // ticket. A change set with a null Kunde or Lieferant never triggers a push
                    // for that side.
                    if ((changeSet.Kunde != null && changeSet.Kunde.Key.kKunde != ticketDomainObject.Kunde?.Key.kKunde) ||
                        (changeSet.Lieferant != null && changeSet.Lieferant.Key.kLieferant != ticketDomainObject.Lieferant?.Key.kLieferant))
                    {
                        _vorgangserkennungWorker.Push(new HashSet<TicketKey> { ticketToEdit.TicketKey });
                    }
                }
                else if (dialogController.ShowEmbeddedImagesChanged)
                {
                    _messageHub.Publish(new ShowEmbeddedImagesChangedForTicketMessage(ticketToEdit.TicketKey));
                }
                // Disposal runs on both branches, after the change set has been read.
                dialogController.Dispose();
            }

            _dialogWindowService.Show(dialogController, new WindowSettings { WindowName = nameof(CreateTicketDialogController) }, OnDialogClosedSuccessfully, null);
        }
    }
}
