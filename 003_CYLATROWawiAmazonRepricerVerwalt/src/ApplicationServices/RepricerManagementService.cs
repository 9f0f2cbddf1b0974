/*
 * Activates the repricer for an account in three steps: it saves the marketplace list, asks the
 * repricer service to activate the platforms of the active marketplaces, then marks the account's
 * repricer as activated in the repository.
 */
using System.Collections.Generic;
using System.Linq;
using cylatroDatabase.classes;
using CYLATRO.Wawi.Amazon.Repricer.Client.Calls;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices
{
    public class RepricerManagementService
    {
        private readonly MarketplaceService _marketplaceService;
        private readonly AccountService _accountService;

        public RepricerManagementService(MarketplaceService marketplaceService, AccountService accountService)
        {
            _marketplaceService = marketplaceService;
            _accountService = accountService;
        }

        public void Activate(IList<IMarketplaceEntity> marketplaceList, AccountKey accountKey)
        {
            var activateRepricer = new ActivateRepricer(new cylatroDBClasses.cylatroPf_user(accountKey.kUser));

            // Persisting comes first, so the stored selection holds even if the remote activation
            // call then fails.
            _marketplaceService.Persist(marketplaceList);
            
            // Only marketplaces flagged Active are sent; inactive ones are saved but not activated
            // remotely.
            var platformList = marketplaceList.Where(m => m.Active).Select(m => m.PlatformId);
            
            activateRepricer.Activate(platformList.ToList());

            _accountService.ActivateRepricer(accountKey);
        }
    }
}
