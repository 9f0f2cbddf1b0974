/*
 * Tests the repricer management module: what its container registrations resolve to, which
 * platforms form a region, how marketplace ids map to platforms, how MarketplaceService merges
 * stored marketplaces with a region and builds a cost estimate, and what
 * RepricerManagementService.Activate does before it fails at the database step. The cost and
 * activation tests talk to the repricer backend host that the shared Backend fixture starts, and
 * its offer counts per marketplace (DE 1200, FR 800, IT 300) drive the expected sums.
 */
using cylatroDatabase.classes;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Contracts.Conversions;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Client.Calls;
using CYLATRO.Wawi.Amazon.Repricer.Contracts.ApplicationServices.Task;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.DataProvider;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Tests;

/// <summary>
/// Membership in the collection makes xUnit build one Backend before these tests and reuse it, so
/// the module is configured in the process-wide container and the client points at the local host.
/// </summary>
[Collection(Backend.Name)]
public class RepricerTests
{
    public RepricerTests(Backend backend)
    {
    }

    private static MarketplaceEntity Marketplace(int key, int kUser, Platform platform, bool active)
        => new(new MarketplaceKey(key), new AccountKey(kUser), platform, active);

    /// <summary>
    /// The fake repository answers only LoadAllByPlatformList, with a new list of the given
    /// entities, and returns null for any other member; it records every call so tests can check
    /// the names and arguments.
    /// </summary>
    private static (MarketplaceService Service, Fake<IMarketplaceRepository> Repository) Service(params IMarketplaceEntity[] stored)
    {
        var (repository, fake) = Fake<IMarketplaceRepository>.Create((name, _) =>
            name == nameof(IMarketplaceRepository.LoadAllByPlatformList) ? Task.FromResult<IList<IMarketplaceEntity>>(stored.ToList()) : null);
        return (new MarketplaceService(repository), fake);
    }

    [Fact]
    public void The_module_registers_its_services_with_their_contracts()
    {
        var resolver = this.GetInstanceResolver();

        Assert.IsType<MarketplaceService>(resolver.GetInstance<IMarketplaceService>());
        Assert.IsType<TaskService>(resolver.GetInstance<ITaskService>());
        Assert.IsType<Converter.MarketplacePlatformConverter>(resolver.GetInstance<IMarketplacePlatformConverter>());
        Assert.NotNull(resolver.GetInstance<RepricerManagementService>());
    }

    [Theory]
    [InlineData(Platform.De, new[] { Platform.De, Platform.ComIt, Platform.ComGb, Platform.ComEs, Platform.ComFr, Platform.ComNl, Platform.ComPl, Platform.ComSe, Platform.ComTr })]
    [InlineData(Platform.ComMx, new[] { Platform.Com, Platform.ComCa, Platform.ComMx })]
    [InlineData(Platform.ComAu, new[] { Platform.ComJp, Platform.ComAu })]
    public void The_region_of_an_account_holds_every_platform_of_it(Platform platform, Platform[] region)
    {
        // Assert.Equal on sequences compares order as well, so the region's platforms must come
        // back in exactly this order.
        Assert.Equal(region, PlatformRegionProvider.GetAllPlatformsForRegion(platform));
    }

    /// <summary>
    /// Ids are matched case-sensitively: the lower-case form of a known id and the empty string
    /// both give null.
    /// </summary>
    [Theory]
    [InlineData("A1PA6795UKMFR9", Platform.De)]
    [InlineData("A1F83G8C2ARO7P", Platform.ComGb)]
    [InlineData("A39IBJ37TRP1C6", Platform.ComAu)]
    [InlineData("A1C3SOZRARQ6R3", Platform.ComPl)]
    [InlineData("a1pa6795ukmfr9", null)]
    [InlineData("", null)]
    public void A_marketplace_id_maps_to_its_platform(string marketplaceId, Platform? platform)
    {
        Assert.Equal(platform, this.GetInstanceResolver().GetInstance<IMarketplacePlatformConverter>().ConvertMarketplaceIdToPlatform(marketplaceId));
    }

    [Fact]
    public async Task The_marketplaces_of_the_region_are_loaded_and_the_missing_ones_added()
    {
        var region = PlatformRegionProvider.GetAllPlatformsForRegion(Platform.Com);
        var stored = Marketplace(7, 1, Platform.ComCa, true);

        var (service, repository) = Service(stored);
        var marketplaces = await service.LoadAllByPlatformList(new AccountKey(1), region);

        // The service hands the account key and the region through to the repository unchanged.
        Assert.Equal(new object[] { new AccountKey(1), region }, repository.Calls.Single(c => c.Name == nameof(IMarketplaceRepository.LoadAllByPlatformList)).Args);
        // Stored marketplaces come first, then the region's platforms that had none, in region
        // order.
        Assert.Equal(new[] { Platform.ComCa, Platform.Com, Platform.ComMx }, marketplaces.Select(m => m.PlatformId));
        Assert.Same(stored, marketplaces[0]);
        // Added ones are not stored yet and, beside a stored configuration, inactive.
        Assert.All(marketplaces.Skip(1).Cast<MarketplaceEntity>(), m => Assert.True(m.MarketplaceKey.IsNew() && !m.Active && !m.IsChanged && m.Account == new AccountKey(1)));

        // Without any stored marketplace every one of the region starts active.
        var first = await Service().Service.LoadAllByPlatformList(new AccountKey(1), region);
        Assert.Equal(region, first.Select(m => m.PlatformId));
        Assert.All(first, m => Assert.True(m.Active));
    }

    [Fact]
    public async Task The_cost_estimate_is_built_from_the_backends_answer()
    {
        // De and ComFr are activated for user 2 at the backend first, which is why the answer
        // below reports an activation time for De but none for the inactive IT.
        new ActivateRepricer(new cylatroDBClasses.cylatroPf_user(2)).Activate(new List<Platform> { Platform.De, Platform.ComFr });
        var marketplaces = new IMarketplaceEntity[] { Marketplace(1, 2, Platform.De, true), Marketplace(2, 2, Platform.ComFr, true), Marketplace(0, 2, Platform.ComIt, false) };

        var cost = await Service().Service.LoadMarketplaceCostFromRepricer(new AccountKey(2), marketplaces);

        Assert.Equal(marketplaces, cost.RepricerMarketplaceList.Select(m => m.Marketplace));
        // Active marketplaces carry the backend's offer count, DE 1200 and FR 800, while the
        // inactive IT one counts 0.
        Assert.Equal(new[] { (true, 1200), (true, 800), (false, 0) }, cost.RepricerMarketplaceList.Select(m => (m.Active, m.EstimatedAvgSku)));
        Assert.NotNull(cost.RepricerMarketplaceList[0].ActivatedAt);
        Assert.Null(cost.RepricerMarketplaceList[2].ActivatedAt);
        // 2000 offers fall into the step 1001-5000 of the price list.
        Assert.Equal((2000, 1001, 5000, 59.9m, "EUR", false, true), (cost.EstimatedTotalAvgSku, cost.LowerBound, cost.UpperBound, cost.EstimatedCost, cost.Currency, cost.TestingPhaseAvailable, cost.PricingAvailable));
        // 1200 + 800 gives the total of 2000 checked above; the price list returned has four
        // steps.
        Assert.Equal(4, cost.BoundaryList.Count);
    }

    [Fact]
    public async Task Activating_stores_every_marketplace_and_sends_the_active_ones()
    {
        var account = new AccountKey(3);
        new ActivateRepricer(new cylatroDBClasses.cylatroPf_user(3)).Activate(new List<Platform> { Platform.De, Platform.ComFr });
        var marketplaces = new List<IMarketplaceEntity> { Marketplace(1, 3, Platform.De, true), Marketplace(2, 3, Platform.ComFr, true), Marketplace(0, 3, Platform.ComIt, false) };
        // Locally FR is switched off and IT on, so Activate has to pass on a change in each
        // direction.
        marketplaces[1].Active = false;
        marketplaces[2].Active = true;
        var (service, repository) = Service();
        var management = new RepricerManagementService(service, new AccountService(new AccountRepository()));

        // The account's flag is written to the database last, which is not here.
        var error = Assert.Throws<InvalidOperationException>(() => management.Activate(marketplaces, account));
        // The stack trace pins the failure to the account repository's write, so the steps of
        // Activate that come before it have already run.
        Assert.Contains($"{nameof(AccountRepository)}.{nameof(AccountRepository.ActivateRepricer)}", error.StackTrace);

        // Persist receives the caller's list itself, inactive entries included.
        Assert.Same(marketplaces, repository.Calls.Single(c => c.Name == nameof(IMarketplaceRepository.Persist)).Args[0]);
        var cost = await service.LoadMarketplaceCostFromRepricer(account, marketplaces);
        // After Activate the backend reports all three marketplaces as active.
        Assert.Equal(new[] { true, true, true }, cost.RepricerMarketplaceList.Select(m => m.Active));
        // FR stays active until its deactivation takes effect on the first of next month; IT is new.
        var fr = cost.RepricerMarketplaceList[1];
        // For example, on the 15th of month 3 the expected date is the 1st of month 4; in month 12
        // AddMonths rolls over to month 1 of the next year.
        Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1), fr.DeactivateTo);
        Assert.NotNull(fr.DeactivateAt);
        Assert.Null(cost.RepricerMarketplaceList[2].DeactivateTo);
        // All three count now: 1200 + 800 + 300 = 2300.
        Assert.Equal(2300, cost.EstimatedTotalAvgSku);
    }
}
