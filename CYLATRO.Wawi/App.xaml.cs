using System.Windows;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Infrastructure.Startup;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Contracts.Windows.Services;

namespace CYLATRO.Wawi
{
    /// <summary>
    /// The program: bootstraps the modules on the UI thread, shows the current navigation
    /// target in its main window and opens the service desk as the first screen.
    /// </summary>
    public partial class App : Application
    {
        private Bootstrapper _bootstrapper;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var mainWindow = new Window { Title = "CYLATRO Wawi", Width = 1280, Height = 800 };
            MainWindow = mainWindow;

            _bootstrapper = WawiStart.Run(
                new WpfPlatformProvider(Dispatcher),
                _ => new DataTemplateRegistry(Resources, typeof(IViewFor<>)),
                WawiStart.LoadSettings(),
                WindowServices.Register);

            var navigator = _bootstrapper.ServiceContainer.GetInstance<INavigator>();
            navigator.NavigationTargetChanged += (_, args) => mainWindow.Content = args.NewTarget;
            mainWindow.Show();

            // The first screen: the service desk, opened through its window service (right and licence checked there).
            _bootstrapper.ServiceContainer.GetInstance<ITicketsystemWindowService>().TryOpenTicketsystemWindow(null);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _bootstrapper?.ShutDown();
            base.OnExit(e);
        }
    }
}
