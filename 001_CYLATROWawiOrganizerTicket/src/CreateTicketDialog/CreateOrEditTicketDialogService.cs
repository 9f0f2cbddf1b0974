/*
 * Opens the ticket dialog in one of three ways: to edit an existing ticket, or to create a new one
 * from Retoure data or from Servicedesk preset data. Each entry point first builds a
 * CreateOrEditTicketModel through CreateOrEditTicketModelMapper. It then passes that model, a mode
 * and a post-save callback to DisplayEditTicketDialog, which creates the controller, sets the
 * titles and shows the window. After a save, the callback publishes a message on the hub. In edit
 * mode it may also push the ticket to the Vorgangserkennung worker. The controller is disposed
 * when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.DataGateway.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;

public class CreateOrEditTicketDialogService
{
    private readonly CYLATRO.Mvvm.Controller.IControllerBuilder _controllerBuilder;
    private readonly IMessageHub _messageHub;
    private readonly IVorgangserkennungWorker _vorgangserkennungWorker;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
    private readonly NummernkreiseGateway _nummernkreiseGateway;
    private readonly CreateTicketFromDialogService _createTicketFromDialogService;
    private readonly IUserAccountService _userAccountService;

    public CreateOrEditTicketDialogService(
        IDialogWindowService dialogWindowService,
        CYLATRO.Mvvm.Controller.IControllerBuilder controllerBuilder,
        IMessageHub messageHub,
        IVorgangserkennungWorker vorgangserkennungWorker,
        IAnhangWhitelistAggregate anhangWhitelistAggregate,
        CreateTicketFromDialogService createTicketFromDialogService,
        IUserAccountService userAccountService)
    {
        _anhangWhitelistAggregate = anhangWhitelistAggregate;
        _createTicketFromDialogService = createTicketFromDialogService;
        _userAccountService = userAccountService;
        // Unlike the other dependencies, this gateway is created here rather than passed in. Only
        // the two create paths use it, to draw the next ticket number for a Firma.
        _nummernkreiseGateway = new NummernkreiseGateway();
        _dialogWindowService = dialogWindowService;
        _controllerBuilder = controllerBuilder;
        _messageHub = messageHub;
        _vorgangserkennungWorker = vorgangserkennungWorker;
    }

    /// <summary>
    /// Handles everything that happens when tickets are edited from GUI
    /// </summary>
    public void OpenEditTicketDialog(IUserAccount currentUser, TicketKey ticketToEdit)
    {
        // Loads the stored ticket using the current user's key and the attachment whitelist, then
        // maps the result into the model that the dialog edits.
        var loadedData = _createTicketFromDialogService.GetEditDialogData(ticketToEdit, currentUser.BenutzerKey, _anhangWhitelistAggregate);
        var currentStateOfTicket = CreateOrEditTicketModelMapper.GetModelFromExistingData(loadedData);
        // The dialog edits the model in place, so the contact it was loaded with is kept here.
        var loadedKunde = currentStateOfTicket.Kunde?.KundeKey;
        var loadedLieferant = currentStateOfTicket.Lieferant?.Key;

        // The callback runs after the dialog saves. ticketChangeSet holds the saved values; they
        // are compared with the contact the ticket was loaded with.
        DisplayEditTicketDialog(currentStateOfTicket, (ticketChangeSet, ticket, dialogController) =>
            {
                // Nachricht an alle, dass ein Ticket im Dialog gespeichert wurde
                _messageHub.Publish(new TicketEditedThroughDialogMessage(ticketChangeSet));

                //only update VGE (Vorgangserkennung) if kunde or lieferant changed
                if ((ticketChangeSet.Kunde != null && ticketChangeSet.Kunde.KundeKey.kKunde != loadedKunde?.kKunde) ||
                    (ticketChangeSet.Lieferant != null && ticketChangeSet.Lieferant.Key.kLieferant != loadedLieferant?.kLieferant))
                {
                    // Only the saved ticket's key is pushed. For example, if the ticket was loaded
                    // with kKunde 5 and saved with 7, it is pushed. A loaded null against a saved
                    // value also counts as a change. A null Kunde in the change set never counts
                    // as a change for that side.
                    _vorgangserkennungWorker.Push(new HashSet<TicketKey> { ticketChangeSet.Key });
                }
                else if (dialogController.ShowEmbeddedImagesChanged)
                {
                    _messageHub.Publish(new ShowEmbeddedImagesChangedForTicketMessage(ticketChangeSet.Key));
                }
            },
            TicketEditDialogMode.Edit);
    }

    internal void OpenCreateTicketDialogFromRetoure(RetoureTicketData retoureTicketData)
    {
        // The mapper receives the current user's primary Firma key and a function that asks the
        // gateway for the next ticket number of a given Firma.
        var currentStateOfTicket = CreateOrEditTicketModelMapper.GetModelForRetoure(retoureTicketData, _userAccountService.CurrentUser.PrimaryBenutzerFirmaKey, firmaKey => _nummernkreiseGateway.GetNextTicketNumber(firmaKey, false));

        DisplayEditTicketDialog(currentStateOfTicket, (data, model, dialogController) =>
            {
                // Nachricht an alle, dass ein Ticket im Dialog gespeichert wurde
                _messageHub.Publish(new TicketCreatedFromRetoureMessage());
            },
            TicketEditDialogMode.Create);
    }

    internal void OpenCreateTicketDialogFromServicedesk(TicketPresetData preSetData)
    {
        // Follows the same steps as the Retoure path, but starts from the preset data and
        // publishes a different message after saving.
        var currentStateOfTicket = CreateOrEditTicketModelMapper.GetModelForServicedesk(preSetData, _userAccountService.CurrentUser.PrimaryBenutzerFirmaKey, firmaKey => _nummernkreiseGateway.GetNextTicketNumber(firmaKey, false));

        DisplayEditTicketDialog(currentStateOfTicket, (data, model, dialogController) =>
            {
                // Nachricht an alle, dass ein Ticket im Dialog gespeichert wurde
                _messageHub.Publish(new TicketCreatedThroughDialogMessage());
            },
            TicketEditDialogMode.Create);
    }

    /// <summary>
    /// postSave receives the change data from the controller, together with the model and
    /// controller captured here, so callers can inspect both.
    /// </summary>
    private void DisplayEditTicketDialog(CreateOrEditTicketModel currentStateOfTicket, Action<TicketChangeData, CreateOrEditTicketModel, UI.CreateTicketDialogController> postSave,
        Wawi.Organizer.Ticket.CreateTicketDialog.UI.TicketEditDialogMode mode)
    {
        var dialogController = _controllerBuilder.CreateControllerOfType<Wawi.Organizer.Ticket.CreateTicketDialog.UI.CreateTicketDialogController>();

        // In Create mode the title is fixed. In edit mode, a subject "Printer broken" with
        // UniqueId 12 fills the format with "Printer broken (12)".
        string editDialogTitle = mode == TicketEditDialogMode.Create ? Resources.TicketErstellenDialog_Header_Titel :
            string.Format(CultureInfo.CurrentCulture, Resources.TicketEditierenDialog_Header_Titel,
                currentStateOfTicket.GetUserSubjectFromInitialMessage() + " (" + currentStateOfTicket.UniqueId + ")");

        string editColumnsDialogTitle = string.Format(CultureInfo.CurrentCulture, Resources.TicketEditierenDialog_Header_Untertitel,
            currentStateOfTicket.GetUserSubjectFromInitialMessage());

        // The lambda adapts the controller's one-argument save callback to the three-argument
        // postSave. Data and headers are set before the window is shown.
        dialogController.SetData(mode, currentStateOfTicket, (data) => postSave(data, currentStateOfTicket, dialogController));
        dialogController.SetHeaderInformations(editDialogTitle, editColumnsDialogTitle);

        // Whatever result the window returns, the controller is disposed when it closes.
        _dialogWindowService.Show(dialogController, new WindowSettings().WithWindowNameForTestComplete("CreateTicketDialogController"),
            result => dialogController.Dispose());
    }
}
