/*
 * Coordinates the mailbox management screen: a list controller holding incoming and outgoing
 * mailboxes and an edit controller for the selected one, linked by events so selecting a row loads
 * the editor and name or protocol edits flow back to the list. It also decides when stored OAuth
 * tokens of outgoing mailboxes are removed. The dialog controller drives it through validation,
 * GetPostfaecher and the IsPostfaecherSaved flag.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mailing;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

public sealed class TicketPostfachVerwaltungController
    : WawiContentControllerBase<TicketPostfachVerwaltungViewModel>
{
    /// <summary>
    /// Every token removal in this class goes through RemoveOauthToken to this instance.
    /// </summary>
    private readonly MailerOAuthService _mailerOAuthService = new();
    /// <summary>
    /// Keys of deleted mailboxes that were already saved; OnClosing removes them only after a save,
    /// because on cancel those mailboxes stay stored and still need their tokens.
    /// </summary>
    private readonly List<OAuthTokenKey> _oauthTokenKeysOfDeletedSavedPostfaecher = new();
    private readonly PostfachListeViewController _postfachListeViewController;
    private readonly IMessageWindowService _messageWindowService;
    private readonly PostfachEditViewController _postfachEditViewController;

    public TicketPostfachVerwaltungController(
        IMessageWindowService messageWindowService,
        IMessageHub publisher,
        IUserAccountService userAccountService,
        IDialogWindowService dialogWindowService,
        ISendEmailService sendMailService,
        IListViewController<PostfachListViewModel> ticketPostfachListViewController,
        IExternalCommunicationService externalCommunicationService)
    {
        // The delete command needs this controller and the list controller needs the command, so
        // the command is built first.
        var deleteCommand = new DeletePostfachCommand(this);
        _postfachListeViewController =
            new PostfachListeViewController(ticketPostfachListViewController, deleteCommand, externalCommunicationService);
        _messageWindowService = messageWindowService;
        // The editor's outgoing-mailbox dropdown is fed by the list controller's
        // GetAusgangspostfaecher, so it draws on the list's mailboxes rather than a separate load.
        var ausgangspostfaecherForDropdown =
            new ObservableDataSource<EmailAusgangskanalModel>(_postfachListeViewController.GetAusgangspostfaecher);
        _postfachEditViewController = new PostfachEditViewController(
            messageWindowService,
            ausgangspostfaecherForDropdown,
            userAccountService,
            dialogWindowService,
            publisher,
            sendMailService);

        ViewModel = new TicketPostfachVerwaltungViewModel(
            _postfachListeViewController.ViewModel,
            _postfachEditViewController.ViewModel);

        _postfachListeViewController.SelectedPostfachChanged += HandlePostfachListeViewControllerSelectedPostfachChanged;
        _postfachEditViewController.PostfachNameChanged += HandlePostfachEditViewControllerNameChanged;
        _postfachEditViewController.PostfachProtocolChanged += HandlePostfachEditViewControllerPostfachProtocolChanged;
    }

    /// <summary>
    /// Set by the dialog controller right after saving; OnClosing reads it to choose which OAuth
    /// tokens to remove.
    /// </summary>
    internal bool IsPostfaecherSaved { get; set; }

    /// <summary>
    /// Only outgoing mailboxes with OAuth and a real token key have a stored token, so only those
    /// are cleared: new ones at once, saved ones once the deletion has been saved.
    /// </summary>
    public void DeletePostfach(IList<PostfachListViewModel> postfaecher)
    {
        // Only outgoing mailboxes are checked for tokens; incoming ones are just removed from the
        // list below.
        foreach (var postfach in postfaecher.Where(postfach => postfach.PostfachModel is EmailAusgangskanalModel))
        {
            if (postfach.PostfachModel.AuthentificationMode == AuthentificationMode.Oauth &&
                postfach.PostfachModel.OauthTokenKey != OAuthTokenKey.None)
            {
                if (((EmailAusgangskanalModel)postfach.PostfachModel).Key.IsNew())
                {
                    RemoveOauthToken(postfach.PostfachModel.OauthTokenKey);
                }
                else
                {
                    // If the dialog is cancelled instead, this mailbox stays stored, so its token
                    // must survive until a save.
                    _oauthTokenKeysOfDeletedSavedPostfaecher.Add(postfach.PostfachModel.OauthTokenKey);
                }
            }
        }

        _postfachListeViewController.DeletePostfach(postfaecher);

        // Once the list is empty the editor is cleared so it stops showing a deleted mailbox.
        if (!_postfachListeViewController.AnyPostfaecherExist())
        {
            _postfachEditViewController.ViewModel.CurrentViewModel = null;
        }
    }

    public void RemoveOauthToken(OAuthTokenKey oauthTokenKey)
    {
        _mailerOAuthService.RemoveOauthToken(oauthTokenKey);
    }

    protected override void OnClosing()
    {
        // Unsaved close removes tokens of new OAuth outgoing mailboxes still in the list; saved
        // close removes the deferred keys of deleted saved mailboxes. For example, deleting a
        // saved OAuth mailbox and then cancelling leaves its key pending, but this branch never
        // reads that list, so the token is kept.
        if (!IsPostfaecherSaved)
        {
            var changedPostfachSets = GetPostfaecher();
            var newOauthPostfaecherOnClose = changedPostfachSets.Ausgangspostfaecher
                .Where(model => model.Key.IsNew() && model.AuthentificationMode == AuthentificationMode.Oauth);

            foreach (var newOauthPostfach in newOauthPostfaecherOnClose)
            {
                RemoveOauthToken(newOauthPostfach.OauthTokenKey);
            }
        }
        else
        {
            foreach (var oauthTokenKey in _oauthTokenKeysOfDeletedSavedPostfaecher)
            {
                RemoveOauthToken(oauthTokenKey);
            }
        }

        _postfachEditViewController.Close();

        base.OnClosing();
    }

    private void HandlePostfachEditViewControllerPostfachProtocolChanged(PostfachViewModel postfachViewModel)
    {
        _postfachListeViewController.UpdateProtocol(postfachViewModel);
    }

    private void HandlePostfachEditViewControllerNameChanged(PostfachViewModel postfachViewModel)
    {
        _postfachListeViewController.UpdateName(postfachViewModel);
    }

    /// <summary>
    /// A null selection leaves the editor as it is; clearing it happens in DeletePostfach when the
    /// list becomes empty.
    /// </summary>
    private void HandlePostfachListeViewControllerSelectedPostfachChanged(PostfachListViewModel selectedItem)
    {
        if (selectedItem == null)
        {
            return;
        }

        _postfachEditViewController.SetEditModel(selectedItem.PostfachModel);
    }

    protected override async Task OnInitializeAsync()
    {
        // Editor groups, then editor, then list are awaited one after another; with
        // ConfigureAwait(false), later steps may resume off the UI thread.
        await _postfachEditViewController.InitializeGruppenControllerAsync().ConfigureAwait(false);
        await _postfachEditViewController.InitializeAsync().ConfigureAwait(false);
        await _postfachListeViewController.InitializeAsync().ConfigureAwait(false);

        await base.OnInitializeAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Returns true only if both checks pass: list-level errors appear together in one error
    /// message box, and each row with errors gets them set. Rows are checked even after the list
    /// check failed, so every invalid row is marked at once.
    /// </summary>
    internal bool EnsureViewModelsAreValid()
    {
        _postfachListeViewController.ResetValidationResultsOnViewModels();

        var postfachListeViewModel = ViewModel.PostfachListViewModel;
        var validationResult = postfachListeViewModel.Validator.ValidateObject(postfachListeViewModel);
        var errors = validationResult.Errors.ToList();
        // Any list-level error counts, even one with an empty message; the row check below ignores
        // null or empty ones.
        var isInvalid = errors.Any();

        if (isInvalid)
        {
            // Errors "A" and "B" are joined as "A", a blank line, then "B".
            var errorMessage = string.Join(Environment.NewLine + Environment.NewLine, errors.Select(x => x.Error));
            _messageWindowService.ShowCustomMessage(
                errorMessage,
                Resources.PostfachVerwaltung_Validation_Fehler_Messagebox_Titel,
                new List<IDialogCommandViewModel>
                {
                    new DialogCommandViewModel(Resources.Postfachverwaltung_Validationsfehler_Messagebox_Button)
                },
                MessageBoxIcon.Error);
        }

        foreach (var postfach in ViewModel.PostfachListViewModel.PostfachListViewModelsDataSource)
        {
            var result = postfach.Validator.ValidateObject(postfach);
            var innerErrors = result.Errors.Where(error => error != null && !string.IsNullOrEmpty(error.Error))
                .ToList();
            var areThereInnerErrors = innerErrors.Any();
            // |= only ever turns the result invalid: list valid and rows valid, valid, invalid
            // still returns false.
            isInvalid |= areThereInnerErrors;
            if (areThereInnerErrors)
            {
                postfach.SetValidationError(innerErrors);
            }
        }

        return !isInvalid;
    }

    /// <summary>
    /// Builds a new change set from the list controller's current mailboxes on each call; saving
    /// and closing each request their own.
    /// </summary>
    internal PostfaecherChangeSets GetPostfaecher()
    {
        return new PostfaecherChangeSets(_postfachListeViewController.GetEingangspostFaecher(), _postfachListeViewController.GetAusgangspostfaecher());
    }

    /// <summary>
    /// The dialog disables saving while this returns true.
    /// </summary>
    internal bool IsTestPostfachRunning()
    {
        return _postfachEditViewController.IsTestPostfachRunning();
    }

    /// <summary>
    /// Hands the dialog's callback to the editor; the dialog uses it to re-raise the save command's
    /// CanExecute check.
    /// </summary>
    internal void InjectCommitCommandRefreshRequestAction(Action onPostfachTestEnded)
    {
        _postfachEditViewController.InjectCommitCommandRefreshRequestAction(onPostfachTestEnded);
    }
}
