/*
 * Lets the user edit which attachment types and which senders are allowed, then saves those rules
 * for the current user. Both child controllers are built over the same aggregate instance, so
 * edits made through either end up in the one object that Save passes to the service.
 * Initialization awaits the two children one after the other, and Save persists first and only
 * then shows a message box.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen;
using CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist;

public class AnhangWhitelistController : WawiContentControllerBase<AnhangWhitelistViewModel>
{
    /// <summary>
    /// Shared by both child controllers and handed whole to the service on save.
    /// </summary>
    private readonly IAnhangWhitelistAggregate                  _anhangWhitelistAggregate;
    private readonly IUserAccountService                        _userAccountService;
    private readonly IMessageWindowService                      _messageWindowService;
    private readonly ErlaubteDateitypenController               _erlaubteDateitypenController;
    private readonly VertrauenswuerdigeAbsenderController       _vertrauenswuerdigeAbsenderController;
    private readonly IAnhangWhitelistService                    _anhangWhitelistService;
        
    public AnhangWhitelistController(IAnhangWhitelistAggregate anhangWhitelistAggregate, IUserAccountService userAccountService,
                                     IMessageWindowService messageWindowService, IAnhangWhitelistService anhangWhitelistService)
    {
        _anhangWhitelistAggregate         = anhangWhitelistAggregate;
        _userAccountService               = userAccountService;
        _messageWindowService             = messageWindowService;
        _anhangWhitelistService           = anhangWhitelistService;
        // Both children get the same aggregate, but only the sender controller also gets the
        // service.
        _erlaubteDateitypenController     = new ErlaubteDateitypenController(anhangWhitelistAggregate);
        _vertrauenswuerdigeAbsenderController = new VertrauenswuerdigeAbsenderController(anhangWhitelistAggregate, anhangWhitelistService);
        // The children must exist before this line, because the composite view model wraps their
        // view models.
        ViewModel                         = new AnhangWhitelistViewModel(_erlaubteDateitypenController.ViewModel, _vertrauenswuerdigeAbsenderController.ViewModel);
    }

    protected override async Task OnInitializeAsync()
    {
        // ConfigureAwait(true) resumes on the captured context, and the second child starts
        // initializing only after the first has finished.
        await _erlaubteDateitypenController.InitializeAsync().ConfigureAwait(true);
        await _vertrauenswuerdigeAbsenderController.InitializeAsync().ConfigureAwait(true);
    }

    internal void Save()
    {
        // The whitelist is saved under the key of whoever is currently logged in.
        var userKey = _userAccountService.CurrentUser.BenutzerKey;
        _anhangWhitelistService.SaveWhitelistSettings(userKey, _anhangWhitelistAggregate);
            
        // This runs only if SaveWhitelistSettings returns without throwing.
        _messageWindowService.ShowMessage(Resources.ErlaubteDateitypenVerwaltung_AenderungenDurchgefuehrt_BitteNeustarten_Messagebox_Inhalt,
                                          Resources.ErlaubteDateitypenVerwaltung_AenderungenDurchgefuehrt_BitteNeustarten_Messagebox_Title);
    }
}
