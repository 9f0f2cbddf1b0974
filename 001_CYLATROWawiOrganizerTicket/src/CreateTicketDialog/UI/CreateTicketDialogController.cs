/*
 * Runs the create-or-edit ticket dialog. It wraps a CreateTicketController, sets the header text,
 * and registers a save command and a cancel command. The save command's check is CanSaveViewModel.
 * Callers must call SetData before saving, to pass the mode, the ticket model and a callback. Save
 * takes a change set from the content controller and persists it through the service as an update
 * or a create, using the current user's key. It then passes the ticket data rebuilt from that
 * change set to the callback. Initialization and closing go to the content controller before the
 * base class logic runs.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System;
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
///     The controller class for the create or edit ticket dialog shown inside the wawi.
/// </summary>
internal sealed class CreateTicketDialogController : DialogController<CreateTicketController>
{
    private readonly CreateTicketFromDialogService _createTicketFromDialogService;
    private readonly IUserAccountService _userAccountService;

    /// <summary>
    /// Set by SetData. Save branches on it: Edit persists an update, Create persists a new ticket,
    /// and any other value throws NotSupportedException before anything is persisted.
    /// </summary>
    private TicketEditDialogMode _mode;
    /// <summary>
    /// Callback given to SetData. Save invokes it after each persist, with no null check, so
    /// SetData must run before Save.
    /// </summary>
    private Action<TicketChangeData> _postSaveAction;

    public CreateTicketDialogController(
        CreateTicketController contentController,
        IUserAccountService userAccountService,
        CreateTicketFromDialogService createTicketFromDialogService)
        : base(contentController)
    {
        _userAccountService = userAccountService;
        _createTicketFromDialogService = createTicketFromDialogService;
        SetHeaderInformations(
            Resources.TicketErstellenBearbeiten_Header_Titel,
            Resources.TicketErstellenBearbeiten_Header_Untertitel);

        // The commit command receives this controller. CanSaveViewModel is passed with it into the
        // save entry, so saving depends on that check.
        var commitTicketDialogCommand = new CommitTicketDialogCommand(this);
        DialogCommands.Add(
            DialogCommandViewModel.SaveCommand(commitTicketDialogCommand, CanSaveViewModel));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }

    internal bool ShowEmbeddedImagesChanged => DialogContentController.ShowEmbeddedImagesChanged;

    /// <summary>
    /// Both checks always run. The result is true only when a selected status exists and the
    /// content view model is valid.
    /// </summary>
    private bool CanSaveViewModel()
    {
        var hasStatus = DialogContentController.SelectedStatusExists();
        var viewModelIsValid = DialogContentController.IsViewModelValid();
        return hasStatus && viewModelIsValid;
    }

    /// <summary>
    /// The content controller is initialized first, and the base initialization runs after it
    /// completes. ConfigureAwait(true) resumes on the captured context, which keeps later work on
    /// the UI thread.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        await DialogContentController.InitializeAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Closes the content controller before running the base closing logic.
    /// </summary>
    protected override void OnClosing()
    {
        DialogContentController.Close();
        base.OnClosing();
    }

    /// <summary>
    /// Stores the mode and callback and hands the ticket model to the content controller. Save
    /// relies on all three being set.
    /// </summary>
    internal void SetData(TicketEditDialogMode mode, CreateOrEditTicketModel ticketToCreateOrEdit, Action<TicketChangeData> postSaveAction)
    {
        _mode = mode;
        DialogContentController.SetData(ticketToCreateOrEdit);
        _postSaveAction = postSaveAction;
    }

    /// <summary>
    /// Applies the given title and subtitle. The documentation link always comes from the same
    /// resource, whatever header is passed.
    /// </summary>
    internal void SetHeaderInformations(string dialogHeader, string dialogSubHeader)
    {
        HeaderInformation.Title = dialogHeader;
        HeaderInformation.SubTitle = dialogSubHeader;
        // The resource holds the link's text; a link is shown only when it is an absolute URI.
        HeaderInformation.DocumentationLink =
            Uri.TryCreate(Resources.TicketErstellenBearbeiten_Doku, UriKind.Absolute, out var doku) ? doku : null;
    }

    internal void Save()
    {
        TicketChangeSet changeSet =
            DialogContentController.GetTicketChangeSet();
        // Edit passes the ticket key, the initial message key and the UpdateMessageData flag.
        // Create passes EindeutigeId instead. Both paths pass a null assignee key when Bearbeiter
        // is null.
        if (_mode == TicketEditDialogMode.Edit)
        {
            _createTicketFromDialogService.PersistUpdateTicket(
                changeSet.Key,
                changeSet.InitialeNachrichtKey,
                changeSet.UpdateMessageData,
                changeSet.PlainText,
                changeSet.HtmlText,
                changeSet.StatusKey,
                changeSet.Prioritaet,
                changeSet.Bearbeiter?.Key,
                changeSet.WiedervorlageAktiv,
                changeSet.WiedervorlageDatum,
                changeSet.GruppenChangeset,
                changeSet.Titel,
                changeSet.InitialeNachrichtAnhaenge,
                changeSet.LieferantKey,
                changeSet.KundeKey,
                _userAccountService.CurrentUser.BenutzerKey);
        }
        else if (_mode == TicketEditDialogMode.Create)
        {
            _createTicketFromDialogService.PersistCreateTicket(
                changeSet.EindeutigeId,
                changeSet.PlainText,
                changeSet.HtmlText,
                changeSet.StatusKey,
                changeSet.Prioritaet,
                changeSet.Bearbeiter?.Key,
                changeSet.WiedervorlageAktiv,
                changeSet.WiedervorlageDatum,
                changeSet.GruppenChangeset,
                changeSet.Titel,
                changeSet.InitialeNachrichtAnhaenge,
                changeSet.LieferantKey,
                changeSet.KundeKey,
                _userAccountService.CurrentUser.BenutzerKey);
        }
        else
        {
            throw new NotSupportedException("Der Enum-Member ist unbekannt.");
        }

        // Runs only after the update or create call has returned. If the service call throws, the
        // callback is skipped.
        _postSaveAction(DialogContentController.GetTicketDataFromChangeSet(changeSet));
    }
}
