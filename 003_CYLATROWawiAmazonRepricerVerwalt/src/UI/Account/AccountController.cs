/*
 * Drives the repricer account screen. The constructor checks the user's permission.
 * OnInitializeAsync loads the active accounts and preselects the first one, and ChangeAccount then
 * loads that account's regional marketplaces, their repricer costs and whether a configuration
 * already exists. Save, which runs from the view's command, works on the marketplaces the user
 * toggled: it asks before deactivating platforms that still have active tasks, shows the expected
 * cost of active ones, then sends the full marketplace list to RepricerManagementService and
 * reloads the costs. If the user declines any prompt, the checkboxes are rolled back and the save
 * ends before anything is sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.DataProvider;
using CYLATRO.Wawi.Amazon.Repricer.UI.Resources;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Offer;
using CYLATRO.Wawi.Amazon.Repricer.Contracts.ApplicationServices.Task;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account.Command;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;
using cylatroControlsBase;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Amazon.Repricer.Client.Calls.Exceptions;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.UI.Account;
using System.Windows.Forms;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace;
using CYLATRO.Wawi.UserManagement.Contracts;
using IAccountDialogController = CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.UI.Account.IAccountDialogController;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DialogResult = System.Windows.Forms.DialogResult;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
    public class AccountController : WawiContentControllerBase<AccountViewModel>
    {
        private readonly AccountService _accountService;
        private readonly MarketplaceService _marketplaceService;
        private readonly RepricerManagementService _repricerManagementService;
        private readonly OfferRepository _offerRepository;
        private readonly ITaskService _taskService;
        private readonly IMessageWindowService _messageWindowService;

        /// <summary>
        /// Holds the active accounts from OnInitializeAsync; ChangeAccount looks up the account's
        /// platform here, so its key must be in this list.
        /// </summary>
        private IList<AccountAggregate> _accountList;
        public AccountController(
            AccountService accountService, 
            MarketplaceService marketplaceService, 
            RepricerManagementService repricerManagementService, 
            OfferRepository offerRepository, 
            ITaskService taskService, 
            IMessageWindowService messageWindowService)
        {
            this._accountService = accountService;
            this._marketplaceService = marketplaceService;
            this._repricerManagementService = repricerManagementService;
            this._offerRepository = offerRepository;
            this._taskService = taskService;
            this._messageWindowService = messageWindowService;

            // The list starts empty so the view model gets a non-null list before the accounts are
            // loaded.
            _accountList = new List<AccountAggregate>();

            // If no IUserAccountService can be resolved, or the current user lacks the repricer
            // settings right, the message is shown and the constructor returns before ViewModel is
            // created.
            if (!this.GetInstanceResolver().TryGetInstance<IUserAccountService>(out var userAccountService) || 
                !userAccountService.AuthorizeCurrentUser(
                    CYLATRO.Data.Contracts.TransferObjects.Authorization.BenutzerRecht.AmazonRepricerEinstellungAendern))
            {
                messageWindowService.ShowMessage(
                    "Sie besitzen nicht die Rechte dazu, Repricer Einstellungen zu ändern.", "Fehlende Rechte",
                    MessageBoxButton.Ok, CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxIcon.Forbidden);
                return;
            }

            // An empty cost object with zero values gives the view something to bind to until
            // ChangeAccount replaces it with the account's real costs.
            var marketplacesCost = new RepricerMarketplaceCost(new List<RepricerMarketplaceAggregate>(), 0, false, false, 0.0M, "EUR", 0, 0, null);
            ViewModel = new AccountViewModel(_accountList, marketplacesCost ,false, new SaveCommand(this), new ChangeAccountCommand(this));
        }

        protected override async Task OnInitializeAsync()
        {
            _accountList = await _accountService.LoadActive();
            ViewModel.AccountList = _accountList;
            // The first active account is preselected; selecting it loads its marketplaces. Without
            // an active account there is nothing to load.
            var accountKey = _accountList.FirstOrDefault();
            if (accountKey == null)
            {
                // The flag is cleared here because no account selection, and so no ChangeAccount
                // run, follows to clear it.
                ViewModel.IsLoading = false;
                return;
            }

            ViewModel.SelectedAccount = accountKey.Key;
        }

        public async Task Save()
        {
            var marketplaceList = ViewModel.RepricerMarketplaceList.ToList();

            // Only marketplaces whose entity reports IsChanged are checked and confirmed. The full
            // list is still what gets sent at the end.
            var modifiedMarketplaces = marketplaceList.Where(m => m.Marketplace.IsChanged).ToList();

            // Without an existing configuration, every marketplace counts as modified, so the
            // first save confirms and costs every active one.
            if (!ViewModel.HasExistingConfig)
            {
                modifiedMarketplaces = marketplaceList;
            }

            // With nothing changed, the method returns silently: no prompt, no request and no
            // message.
            if (!modifiedMarketplaces.Any())
            {
                return;
            }
            
            // Warning when removing marketplace with unfinished tasks
            var platformsToDeactivateTasks = new List<Platform>();
            foreach (var marketplace in modifiedMarketplaces)
                {
                    // Only marketplaces that are now inactive can have tasks to lose; activated
                    // ones are skipped here.
                    if (marketplace.Marketplace.Active)
                    {
                        continue;
                    }

                    var activeTaskCount = _taskService.CountActiveByPlatform(marketplace.Marketplace.PlatformId);

                    if (activeTaskCount <= 0)
                    {
                        continue;
                    }

                    var marketplaceName = marketplace.Marketplace.PlatformId.ToString().GetValueDisplayName<Platform>();
                    var yesCommand = new DialogCommandViewModel("Marktplatz deaktivieren", null, false);
                    var noCommand = new DialogCommandViewModel("Abbrechen", null, true);
                    // The dialog is invoked on the WPF dispatcher, which blocks until the user
                    // picks a command. The returned command object is then compared by reference
                    // with noCommand.
                    var result = System.Windows.Application.Current.Dispatcher?.Invoke(() => _messageWindowService.ShowCustomMessage(
                        string.Format(RepricerAccountResources.MessageBox_Marktplatzdeaktivierung_AktiveTasksUebrig, marketplaceName, activeTaskCount),
                        RepricerOverviewViewResources.Allgemein_MessageBox_Speichern_Caption,
                        new[] { yesCommand, noCommand }));
                    if (result == noCommand)
                    {
                        // Re-ticks the marketplace the user tried to switch off, because the user
                        // cancelled its deactivation.
                        ViewModel.MarketplaceSelectionList.Single(marketplaceSelection => marketplaceSelection.MarketplaceAggregate.Marketplace.PlatformId == marketplace.Marketplace.PlatformId).IsActive = true;
                        // Every other marketplace the user toggled has its checkbox flipped back as
                        // well, so the screen returns to its saved state and nothing is saved.
                        foreach (var modifiedMarketplace in modifiedMarketplaces)
                        {
                            if (modifiedMarketplace.Marketplace.PlatformId != marketplace.Marketplace.PlatformId
                                && modifiedMarketplace.Marketplace.IsChanged)
                            {
                                var element = ViewModel.MarketplaceSelectionList.Single(marketplaceSelection =>
                                    marketplaceSelection.MarketplaceAggregate.Marketplace.PlatformId ==
                                    modifiedMarketplace.Marketplace.PlatformId);
                                element.IsActive = !element.IsActive;
                            }
                        }
                        ViewModel.Refresh();
                        return;
                    }
                    // Once the user confirms, open tasks for this platform are deactivated when
                    // the marketplaces are saved, so a later cancel leaves every task as it was.
                    platformsToDeactivateTasks.Add(marketplace.Marketplace.PlatformId);
                }

            // Costs confirmation
            var repricerAccessMarketplaceList = new List<string>();

            var maxCostEdm = 0;
            var containsNewActivatedMarketplaces = false;
            foreach (var marketplace in modifiedMarketplaces)
            {
                if (marketplace.Marketplace.Active)
                {
                    // Sums the estimated SKUs of the active modified marketplaces. For example,
                    // two marketplaces with 500 and 300 give 800, which is the figure shown in the
                    // cost prompt.
                    maxCostEdm += marketplace.EstimatedAvgSku;
                    var amazonMarketPlaceName =
                        marketplace.Marketplace.PlatformId.ToString()
                            .GetValueDisplayName<Platform>();
                    // Keeps only the part after the first dot of the display name. For example,
                    // "Amazon.de" gives "de". A name with no dot makes IndexOf return -1, so
                    // Substring(0) keeps the whole name.
                    repricerAccessMarketplaceList.Add(amazonMarketPlaceName.Substring(amazonMarketPlaceName.IndexOf('.') + 1));
                    containsNewActivatedMarketplaces = true;
                }
            }

            if (modifiedMarketplaces.Any() && containsNewActivatedMarketplaces)
            {
                // The collected suffixes are joined with backslashes behind one prefix. For
                // example, "de" and "fr" become "Amazon.de\fr".
                var repricerAccess = "Amazon." + string.Join("\\", repricerAccessMarketplaceList);

                if (cylatroMessageBox.Show(string.Format(RepricerAccountResources.MessageBox_Marktplatzaktivierung_Kosteninformation, repricerAccess, maxCostEdm), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                { 
                    // When the user declines, every modified marketplace is unticked. This undoes
                    // each activation, while the ones that were deactivated stay off, and the save
                    // ends.
                    foreach (var marketplaceSelection in ViewModel.MarketplaceSelectionList)
                    {
                        if (modifiedMarketplaces.Any(m => m.Marketplace.PlatformId == marketplaceSelection.MarketplaceAggregate.Marketplace.PlatformId))
                        {
                            marketplaceSelection.IsActive = false;
                        }
                    }
                    ViewModel.Refresh();
                    return;
                }
            }

            // If no marketplace in the full list remains active, an information box is shown. The
            // box offers no choice, and the save continues.
            if (modifiedMarketplaces.Any() &&
                !marketplaceList.Any(m => m.Marketplace.Active))
            {
                cylatroMessageBox.Show(RepricerAccountResources.MessageBox_Marktplatzaktivierung_Kuendigung, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
            }
                
            try
            {
                // Every marketplace is sent, not only the modified ones, so the repricer receives
                // the complete active and inactive state for the selected account.
                var marketplaceEntityList = marketplaceList.Select(m => (IMarketplaceEntity)m.Marketplace).ToList();
                _repricerManagementService.Activate(marketplaceEntityList, ViewModel.SelectedAccount);
                // Tasks are deactivated only after Activate returns; if Activate throws, the
                // confirmed platforms keep their tasks.
                platformsToDeactivateTasks.ForEach(_taskService.DeactivateAllByPlatform);
                
                cylatroMessageBox.Show(RepricerAccountResources.MessageBox_Marktplatzaktivierung_AktualisierenErfolgreich, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);

                // The costs are reloaded for the list that was just saved. Setting
                // HasExistingConfig afterwards means later saves confirm only changed
                // marketplaces.
                var repricerMarketplaceCost = await _marketplaceService.LoadMarketplaceCostFromRepricer(ViewModel.SelectedAccount, marketplaceEntityList);
                ViewModel.RepricerMarketplaceCost = repricerMarketplaceCost;
                ViewModel.HasExistingConfig = true;
            }
            catch (RequestFailedException e)
            {
                cylatroMessageBox.Show(string.Format(RepricerAccountResources.MessageBox_Marktplatzaktivierung_Fehler, e.Message), MessageBoxButtons.OK, MessageBoxIcon.Stop,
                    MessageBoxDefaultButton.Button1);
            }
        }

        // Wird aufgerufen, wenn die AccountAuswahl geändert oder die Plattformen evaluiert werden sollen
        public async Task ChangeAccount(AccountKey accountKey)
        {
            // Loading flag covers the whole switch; it is cleared in the finally, so it is also
            // reset when a request fails.
            ViewModel.IsLoading = true;
            try
            {
                // Single throws if the key is missing from the loaded accounts. That exception is
                // not caught here, but the finally block still clears the loading flag.
                var selectedPlatform = _accountList.Single(a => a.Key == accountKey).PlatformId;
                // The selected account's platform determines the region, and every platform in
                // that region is loaded, not only the account's own.
                var platformsInRegion = PlatformRegionProvider.GetAllPlatformsForRegion(selectedPlatform);

                var marketplaces = await _marketplaceService.LoadAllByPlatformList(accountKey, platformsInRegion);
                // The costs are requested for exactly the marketplaces just loaded, so both lists
                // describe the same platforms.
                var marketplacesCost = await _marketplaceService.LoadMarketplaceCostFromRepricer(accountKey, marketplaces);

                var hasExistingConfig = await _marketplaceService.HasExistingConfig(accountKey);
                // The view model is updated only after all three calls succeed, so a failed
                // request leaves the previous account's values in place.
                ViewModel.RepricerMarketplaceCost = marketplacesCost;
                ViewModel.HasExistingConfig = hasExistingConfig;
            }
            catch (RequestFailedException e)
            {
                cylatroMessageBox.Show(string.Format(RepricerAccountResources.MessageBox_Marktplatzaktivierung_Fehler, e.Message), MessageBoxButtons.OK, MessageBoxIcon.Stop,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                ViewModel.IsLoading = false;
            }
        }
    }
}
