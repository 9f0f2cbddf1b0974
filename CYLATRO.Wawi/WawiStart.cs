using CYLATRO.Database;
using CYLATRO.Domain.Base.Serialization;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Startup;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.UserManagement;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Amazon.Contracts.Client;
using CYLATRO.Wawi.Editors.Properties;
using Microsoft.Extensions.Configuration;

namespace CYLATRO.Wawi
{
    /// <summary>
    /// The program's bootstrapping without its window: the App calls it with the WPF dispatcher
    /// and data templates; it touches no WPF type itself.
    /// </summary>
    public static class WawiStart
    {
        public const string SettingsFile = "appsettings.json";

        /// <summary>
        /// The settings file beside the program.
        /// </summary>
        public static IConfigurationRoot LoadSettings(string directory = null)
        {
            return new ConfigurationBuilder()
                   .SetBasePath(directory ?? AppContext.BaseDirectory)
                   .AddJsonFile(SettingsFile, optional: false)
                   .Build();
        }

        /// <summary>
        /// Registrations the program makes before the modules configure: one line per setting-driven
        /// service.
        /// </summary>
        private static void ConfigureServices(IServicePool servicePool, IConfigurationRoot settings)
        {
            servicePool.RegisterTypeInstance<IConfigurationRoot>(settings);
            servicePool.RegisterTypeInstance<IConfiguration>(settings);
            if (settings["Services:Repricer"] is { } repricer) RepricerClientSettings.BaseAddress = new Uri(repricer);
            if (settings["Services:Vat"] is { } vat) Settings.Default["BzStServiceUrl"] = vat;
            servicePool.RegisterTypeInstance<IUserAccountService>(new UserAccountService(settings));
            servicePool.RegisterType<IControllerBuilder, ControllerBuilder>();
        }

        /// <summary>
        /// Points <see cref="DbConnectionManager.Current"/> at the database the settings name (Database:Server,
        /// Database:Name, optional Database:User/Password; Windows authentication without a user).
        /// </summary>
        public static void ConfigureDatabase(IConfiguration settings)
        {
            var database = settings.GetSection("Database");
            var parameters = new DbConnectionParameters(database["Server"])
            {
                InitialDatabase = database["Name"] ?? DbConnectionParameters.DefaultDatabase
            };
            if (!string.IsNullOrWhiteSpace(database["User"]))
                parameters.UserId = database["User"];
            if (!string.IsNullOrWhiteSpace(database["Password"]))
                parameters.Password = database["Password"];

            DbConnectionManager.Current.Setup(parameters);
        }

        /// <summary>
        /// Runs every module step of <see cref="Modules"/> (configure, navigation targets, data
        /// templates, startup) and returns the bootstrapper for the shutdown. The UI registers its
        /// window services through <paramref name="registerUiServices"/>; <paramref name="modules"/>
        /// replaces the module list (a headless run leaves out the modules whose startup needs WPF).
        /// </summary>
        public static Bootstrapper Run(
            IPlatformProvider platformProvider,
            Func<IServicePool, IDataTemplateRegistry> dataTemplateRegistryFactory,
            IConfigurationRoot settings,
            Action<IServicePool> registerUiServices = null,
            IEnumerable<IModule> modules = null)
        {
            // Row (de)serialization of the database layer: reflection for every object, the
            // virtual-properties handler ahead of it.
            SerializationHandlerReflection.Register();
            SerializationHandlerVirtualPropertiesObject.Register();

            ConfigureDatabase(settings);

            var bootstrapper = new Bootstrapper();
            bootstrapper.BeforeModuleInitialization += (_, e) =>
            {
                ConfigureServices(e.ServicePool, settings);
                registerUiServices?.Invoke(e.ServicePool);
            };
            bootstrapper.Run((modules ?? Modules.Create()).ToList(), platformProvider, dataTemplateRegistryFactory);
            return bootstrapper;
        }
    }
}
