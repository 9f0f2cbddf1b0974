/*
 * Registers this module's account controller, services, repositories and converters with the
 * container, so that the account screen can be built through dependency injection. Most types are
 * registered as their own class, because AccountController asks for AccountService,
 * MarketplaceService, RepricerManagementService and OfferRepository by concrete type. Interface
 * mappings are added for consumers that depend on contracts instead. Configure is the only entry
 * point that runs these registrations.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Wawi.Amazon.Contracts.Conversions;
using CYLATRO.Wawi.Amazon.Repricer.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Contracts.ApplicationServices.Task;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Converter;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Offer;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account;
using IAccountDialogController = CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.UI.Account.IAccountDialogController;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung
{
    public class RepricerVerwaltungModule : ModuleBase
    {
        public static string Name => "RepricerVerwaltungModule";

        /// <summary>
        /// Evaluated once, when the type is initialised; it holds the path of the assembly file
        /// that contains this module.
        /// </summary>
        public static string FileName = typeof(RepricerVerwaltungModule).Assembly.Location;

        private void RegisterTypes(ITypeRegistrar typeRegistrar)
        {
            // Concrete self-registrations: these are the types that AccountController's
            // constructor receives by class.
            typeRegistrar.RegisterType<AccountController>();
            typeRegistrar.RegisterType<AccountService>();
            typeRegistrar.RegisterType<AccountRepository>();
            typeRegistrar.RegisterType<MarketplaceRepository>();
            typeRegistrar.RegisterType<MarketplaceService>();
            typeRegistrar.RegisterType<RepricerManagementService>();
            typeRegistrar.RegisterType<OfferRepository>();
            typeRegistrar.RegisterType<Contracts.UI.Account.IAccountDialogController,
                AccountDialogController>();
            
            // MarketplaceService and MarketplaceRepository are registered a second time under
            // their interfaces, so they resolve whether a consumer asks for the class or for the
            // contract.
            typeRegistrar.RegisterType<Contracts.ApplicationServices.IMarketplaceService,
                MarketplaceService>();
            typeRegistrar.RegisterType<Contracts.Repository.IMarketplaceRepository,
                MarketplaceRepository>();
            typeRegistrar.RegisterType<IMarketplacePlatformConverter, MarketplacePlatformConverter>();
            // AccountController receives ITaskService by interface, so this mapping is needed to
            // construct it.
            typeRegistrar.RegisterType<ITaskService, TaskService>();
        }

        /// <summary>
        /// Delegates all container setup to RegisterTypes; this module registers nothing else here.
        /// </summary>
        public override void Configure(ITypeRegistrar typeRegistrar)
        {
            RegisterTypes(typeRegistrar);
        }

        /// <summary>
        /// The module opens its dialog through <see cref="IAccountDialogController"/> and has no
        /// navigation targets, like the other dialog modules.
        /// </summary>
        public override void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
        {
        }
    }
}
