/*
 * Backs the account page. It holds the account list, the selected account and a
 * RepricerMarketplaceCost container; the container's RepricerMarketplaceList is projected into one
 * MarketplaceSelectionViewModel per marketplace. Each selection view model receives
 * RefreshFromChild as a callback, so toggling a marketplace raises notifications here and the
 * bound cost text is recomputed. Switching accounts goes through ChangeAccountCommand and saving
 * through SaveCommand, and both are handled by AccountController. CostText sums the offer counts
 * of active selections and finds the price boundary whose range contains that total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Amazon.Repricer.Client;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;
using CYLATRO.Wawi.Amazon.Contracts.Client;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using cylatroControlsBase;
    using CYLATRO.Mvvm.Command;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;
    using CYLATRO.Mvvm.ViewModels;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account.Command;

    /// <summary>
    /// View model for the account page
    /// </summary>
    public class AccountViewModel : DeprecatedViewModelBase
    {
        private readonly ChangeAccountCommand _changeAccountCommand;
        /// <summary>
        /// Written only after ChangeAccountCommand has been started, and only when the switch is
        /// not refused.
        /// </summary>
        private AccountKey _selectedAccount;
        /// <summary>
        /// Source of RepricerMarketplaceList, BoundaryList, Currency and TestingPhaseAvailable. The
        /// getters below dereference it directly, so it must be non-null before the view binds.
        /// </summary>
        private RepricerMarketplaceCost _repricerMarketplaceCost;
        private IList<AccountAggregate> _accountList;
        private bool _isLoading;

        /// <summary>
        /// Page model for the account page
        /// </summary>
        /// <param name="accountList">List of accounts</param>
        /// <param name="repricerMarketplaceCost">Repricer marketplace cost</param>
        /// <param name="hasExistingConfig">Does the user have a existing config</param>
        /// <param name="saveCommand">Command to save the config</param>
        /// <param name="changeAccountCommand">Command to change the account</param>
        public AccountViewModel(IList<AccountAggregate> accountList, RepricerMarketplaceCost repricerMarketplaceCost, bool hasExistingConfig, SaveCommand saveCommand, ChangeAccountCommand changeAccountCommand)
        {
            _changeAccountCommand = changeAccountCommand;
            HasExistingConfig = hasExistingConfig;
            _repricerMarketplaceCost = repricerMarketplaceCost;
            // Uses the property setter, so the change notification is raised already during
            // construction.
            AccountList = accountList;
            SaveCommand = saveCommand;
            // Assigns the field rather than IsLoading, so no notification is raised here; the page
            // starts in the loading state.
            _isLoading = true;
        }

        /// <summary>
        /// The selected account
        /// </summary>
        public AccountKey SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                // The && short-circuits, so the question is shown only when at least one
                // marketplace has tracked changes. A No answer keeps the old account. Raising
                // SelectedAccount then makes the bound control re-read the unchanged value and
                // revert its display.
                if (RepricerMarketplaceList.Any(m => m.Marketplace.IsChanged)
                    && cylatroMessageBox.Show(RepricerAccountResources.MessageBox_Marktplatzaktivierung_AccountWechseln, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
                {
                    RaisePropertyChanged("SelectedAccount");
                    return;
                }

                // Execute starts ChangeAccount on a background task and returns at once. The field
                // is therefore updated before the new account's data has loaded.
                _changeAccountCommand.Execute(value);
                _selectedAccount = value;
                RaisePropertyChanged("SelectedAccount");
            }
        }

        /// <summary>
        /// Accounts in this shop available for marketplace
        /// </summary>
        public IList<AccountAggregate> AccountList
        {
            get => _accountList;
            set
            {
                _accountList = value;
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Accounts added to the marketplace
        /// </summary>
        public Dictionary<AccountKey, string> Accounts => AccountList.ToDictionary(k => k.Key, v => v.Name);

        /// <summary>
        /// Container RepricerMarketplaceCost
        /// </summary>
        public RepricerMarketplaceCost RepricerMarketplaceCost
        {
            get => _repricerMarketplaceCost;
            set
            {
                _repricerMarketplaceCost = value;
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Refreshes from child
        /// </summary>
        public void RefreshFromChild()
        {
            // Passed to every MarketplaceSelectionViewModel as its refresh callback, so setting
            // IsActive there re-notifies this view model and CostBinding is evaluated again.
            RaisePropertiesChanged();
        }

        /// <summary>
        /// Available marketpace for configuration
        /// </summary>
        public IList<RepricerMarketplaceAggregate> RepricerMarketplaceList => _repricerMarketplaceCost.RepricerMarketplaceList;

        /// <summary>
        /// Available selection for the view
        /// </summary>
        public List<MarketplaceSelectionViewModel> MarketplaceSelectionList => RepricerMarketplaceList.Select(m =>
            new MarketplaceSelectionViewModel(m, m.EstimatedAvgSku, RefreshFromChild)).ToList();

        /// <summary>
        /// ButtonClick event
        /// </summary>
        public SaveCommand SaveCommand { get; }

        /// <summary>
        /// Boundaries are inclusive at both ends, and the first match in list order wins. Example:
        /// with ranges 0–1000 and 1001–5000, a skuCount of 1200 returns the second range. It
        /// returns null if BoundaryList is null or no range contains the count.
        /// </summary>
        private Client.Model.Boundary GetFirstMatchingBoundaryBySkuCount(int skuCount)
        {
            if (_repricerMarketplaceCost.BoundaryList == null) return null;
            return _repricerMarketplaceCost.BoundaryList.FirstOrDefault(b => b.LowerBound <= skuCount && b.UpperBound >= skuCount);
        }

        /// <summary>
        /// binded to label, gets costs for user
        /// </summary>
        public string CostText()
        {
            // MarketplaceSelectionList builds new view models on every read. Their OfferCount
            // comes from each aggregate's EstimatedAvgSku, so this total covers only the
            // marketplaces marked active.
            var offerCount = MarketplaceSelectionList.Where(s => s.IsActive == true).Sum(s => s.OfferCount);
            var boundary = GetFirstMatchingBoundaryBySkuCount(offerCount);
            var lowerBound = boundary?.LowerBound;
            var upperBound = boundary?.UpperBound;
            // The cast gives both branches the type float?. When no boundary matches, lowerBound,
            // upperBound and cost are null; they format as empty text, so the range argument
            // becomes " - ".
            var cost = boundary == null ? (float?)null : boundary.Cost;
            // Positional arguments for the resource format: {0} offer total, {1} range text, {2}
            // cost, {3} currency.
            return string.Format(RepricerAccountResources.MessageBox_Marktplatzaktivierung_ZuErwartendeKosten, offerCount, $"{lowerBound} - {upperBound}", cost, _repricerMarketplaceCost.Currency);
        }

        /// <summary>
        /// Binded to label
        /// </summary>
        public string CostBinding => CostText();

        /// <summary>
        /// Visibility of test
        /// </summary>
        public Visibility TestingPhaseVisible
        {
            get
            {
                // Collapsed removes the element from the layout entirely when no testing phase is
                // offered.
                if (!_repricerMarketplaceCost.TestingPhaseAvailable)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Set from the constructor argument; in this class it only selects the save button text.
        /// </summary>
        public bool HasExistingConfig { get; set; }

        /// <summary>
        /// The save button text; Determines by the containing marketplaces and their availability.
        /// </summary>
        public string SaveButtonText
        {
            get
            {
                // Example: testing phase available and no existing config gives the activate text.
                // Every other combination gives the update-settings text.
                if (_repricerMarketplaceCost.TestingPhaseAvailable && !HasExistingConfig)
                    return RepricerAccountResources.Button_Marketplatzaktivierung_RepricerAktivieren;
                return RepricerAccountResources.Button_Marktplatzaktivierung_EinstellungenAktualisieren;
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                // Raises the base's bulk notification, as the other setters do.
                this.RaisePropertiesChanged();
            }
        }

        public void Refresh()
        {
            // Same notification as RefreshFromChild, offered for callers outside the child view
            // models.
            this.RaisePropertiesChanged();
        }
    }
}
