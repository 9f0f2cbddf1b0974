/*
 * Resolves a typed id or a dialog choice to a customer or supplier contact, shows that contact's
 * display name in the view model and reports it through an optional post-commit callback. The
 * constructor builds the view model with four commands, and each of them calls back into this
 * controller. Enter tries a direct customer id lookup first, then a supplier id lookup, and opens
 * the lookup dialog only when both return null. Creating a customer opens an edit dialog seeded
 * with the given address and commits the result when it returns a non-empty key whose customer can
 * be loaded.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public sealed class FindCustomerController : WawiContentControllerBase<FindCustomerOrLieferantViewModel>
{
    private readonly IDialogWindowService _dialogWindowService;
    /// <summary>
    /// Optional callback; when it is null, commits and removals only change the displayed name.
    /// </summary>
    private readonly Action<PostCommitActionParameter> _postCommitAction;
    private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
    private readonly IUserAccountService _userAccountService;
    private readonly ICustomerService _customerService;

    /// <summary>
    /// Re-entry guard for CreateNewKundeAsync, set and cleared only there while its dialog is
    /// awaited.
    /// </summary>
    private bool _isCreatingCustomer;
    private readonly KontaktModelDisplayNameResolver _kontaktModelDisplayNameResolver;

    public FindCustomerController(IDialogWindowService dialogWindowService,
        IKundeBearbeitenDialogService kundeBearbeitenDialogService,
        IUserAccountService userAccountService,
        ICustomerService customerService,
        Action<PostCommitActionParameter> postCommitAction = null)
    {
        _dialogWindowService = dialogWindowService;
        _kundeBearbeitenDialogService = kundeBearbeitenDialogService;
        _userAccountService = userAccountService;
        _customerService = customerService;
        _postCommitAction = postCommitAction;
        _kontaktModelDisplayNameResolver = new KontaktModelDisplayNameResolver();
        ViewModel = new FindCustomerOrLieferantViewModel(new AssignByEnterCommand(this),
            new AssignByDialogCommand(this),
            new RemoveCustomerCommand(this),
            new CreateCustomerCommand(this));
    }

    /// <summary>
    /// The lookup order decides ties: a string that matches both a customer id and a supplier id
    /// commits the customer. When neither matches, the same string becomes the dialog's search
    /// text.
    /// </summary>
    internal void AssignByEnter(string searchString)
    {
        var kAddress = _customerService.GetCustomerById(searchString);
        if (kAddress is not null)
        {
            CommitContact(kAddress);
            return;
        }

        var lAddress = LieferantenService.GetById(searchString);
        if (lAddress is not null)
        {
            CommitContact(lAddress);
            return;
        }

        AssignByDialog(searchString);
    }

    /// <summary>
    /// With the default null the dialog's search string is left unset; any non-null value, even an
    /// empty one, is passed on.
    /// </summary>
    internal void AssignByDialog(string searchString = default)
    {
        var dialogController = new SelectAnsprechpartnerDialogController(
            new SelectAnsprechpartnerController(_customerService));
        if (searchString is not null)
        {
            dialogController.SetSearchString(searchString);
        }

        // Runs when the dialog delivers a result. Only the commit command commits anything. If
        // both a customer and a supplier are set, both are committed in turn, so the supplier's
        // name is the one shown and the callback fires twice.
        var dialogResultReceivedCallback = (IDialogCommandViewModel result) =>
        {
            if (result.Command is CommitAnsprechpartnerCommand)
            {
                var resultingKunde = dialogController.ResultingKunde;

                if (resultingKunde is not null)
                {
                    CommitContact(resultingKunde.GetModel());
                }

                var resultingLieferant = dialogController.ResultingLieferant;
                if (resultingLieferant is not null)
                {
                    CommitContact(resultingLieferant.GetModel());
                }
            }

            // Reached for every result, the commit command or any other, so each dialog controller
            // built here is disposed once its result arrives.
            dialogController.Dispose();
        };

        _dialogWindowService.Show(dialogController,
            new WindowSettings().WithTitle(Resources.KundeLieferantNachschlagenDialog_Titel),
            dialogResultReceivedCallback);
    }

    internal async Task CreateNewKundeAsync(string responseChannelAddress)
    {
        // A second call made while the first is still awaiting the dialog returns at once with a
        // completed task.
        if (_isCreatingCustomer)
        {
            return;
        }

        _isCreatingCustomer = true;

        try
        {
            var kundeKey = await _kundeBearbeitenDialogService.CreateNewKundeAsync(
                new KundeBearbeitenPresets { Email = responseChannelAddress }).ConfigureAwait(true);
            // An empty key leaves everything unchanged, and so does a key whose customer lookup
            // returns null.
            if (kundeKey != KundeKey.Empty)
            {
                var kundeModel = _customerService.GetCustomer(kundeKey);
                if (kundeModel is not null)
                {
                    CommitContact(kundeModel);
                }
            }
        }
        finally
        {
            // The flag is reset even when the dialog or lookup throws, so later calls can open it
            // again.
            _isCreatingCustomer = false;
        }
    }

    /// <summary>
    /// Backs CreateCustomerCommand.CanExecute by checking the current user's right to create
    /// customers.
    /// </summary>
    internal bool CanCreateKunde() =>
        _userAccountService.AuthorizeCurrentUser(BenutzerRecht.Kundenverwaltung_Kunden_Anlegen);

    /// <summary>
    /// The two as casts give one non-null model for a CustomerModel or LieferantModel; any other
    /// contact type reports two nulls, the same as a removal.
    /// </summary>
    private void CommitContact(IKontaktModel kontakt)
    {
        UpdateContactNameTo(_kontaktModelDisplayNameResolver.GetDisplayName(kontakt));
        _postCommitAction?.Invoke(new PostCommitActionParameter(kontakt as CustomerModel,
            kontakt as LieferantModel));
    }

    private void UpdateContactNameTo(string contactName) => ViewModel.CustomerName = contactName;

    /// <summary>
    /// Clears the displayed name and reports two nulls, which tells the callback that nothing is
    /// assigned.
    /// </summary>
    internal void RemoveCurrentlyAssignedCustomer()
    {
        RemoveContactName();
        _postCommitAction?.Invoke(new PostCommitActionParameter(null, null));
    }

    internal void SetResponseChannelAddress(string responseChannelResponseAddress) =>
        ViewModel.ResponseChannelAddress = responseChannelResponseAddress;

    /// <summary>
    /// Unlike CommitContact, this only updates the displayed name and never invokes the post-commit
    /// callback, so it suits showing an existing assignment.
    /// </summary>
    internal void SetContact(IKontaktModel kontakt) =>
        UpdateContactNameTo(_kontaktModelDisplayNameResolver.GetDisplayName(kontakt));

    /// <summary>
    /// Default for a string is null, so the name is cleared to null rather than to an empty string.
    /// </summary>
    internal void RemoveContactName() => ViewModel.CustomerName = default;
}
