/*
 * Configures the service desk module on the shared DiContainer.Instance after registering what the
 * program and the other modules hand in: the user service, message and dialog windows, list views,
 * and proxies for the host services. RecordingRegistrar forwards each registration to the
 * container and notes the registered type. The first test then resolves every noted type and
 * reports failures by name with the innermost error. The licence test checks that the service desk
 * window refuses to open and shows one message. ConfigureModule runs in every test on the same
 * container, so it re-registers everything each time.
 */
using System.Reflection;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Artikel;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.AppState;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungsdetails;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungskorrektur;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton.EditPredefinedAnswer;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using CYLATRO.Wawi.UserManagement.Contracts;
using LightInject;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Every type the service desk module registers resolves, given what the program and the other modules hand in.</summary>
[Collection("mail")]
public sealed class ModuleRegistrationTests
{
    /// <summary>One for the program's container, which keeps what it resolved first.</summary>
    private static readonly FakeMessageWindowService Messages = new();

    [Fact]
    public void Every_type_the_module_registers_resolves()
    {
        // Only the registered list is needed here; the container is configured as a side effect.
        var (container, registered) = ConfigureModule();

        // Each failure keeps its type name and error text, so the assertion shows which
        // registration broke.
        var failures = registered.Except(NotResolvedHeadless).Select(type => (type.Name, Error: Resolve(container, type))).Where(r => r.Error is not null);
        Assert.Empty(failures);
    }

    [Fact]
    public void The_service_desk_window_stays_closed_without_licence()
    {
        var (container, _) = ConfigureModule();
        // The message service is static and shared, so messages from earlier tests are cleared
        // first.
        Messages.Shown.Clear();

        // Without a licence the window does not open, and exactly one licence message is shown.
        Assert.False(container.GetInstance<ITicketsystemWindowService>().TryOpenTicketsystemWindow(null));
        Assert.Equal(CYLATRO_Wawi_Organizer_Ticket.KeineLizenz_MessageBox, Messages.Shown.Single().Message);
    }

    /// <summary>The module configured on the program's container, with what the program and the other modules hand in.</summary>
    internal static (DiContainer Container, IReadOnlyList<Type> Registered) ConfigureModule()
    {
        // The container is process-wide, so registrations from earlier runs stay in place and are
        // overwritten here.
        var container = DiContainer.Instance;
        container.RegisterTypeInstance<IInstanceResolver>(container);
        container.RegisterTypeInstance<IUserAccountService>(new TestUserAccountService());
        container.RegisterTypeInstance<IMessageWindowService>(Messages);
        container.RegisterTypeInstance<IDialogWindowService>(new FakeDialogWindowService(_ => null));
        container.RegisterType(typeof(IListViewController<>), typeof(FakeListView<>));
        container.RegisterType(typeof(ITableListViewController<>), typeof(FakeTableListView<>));
        foreach (var host in HostServices)
        {
            // DispatchProxy.Create<T, TProxy>() is picked out as the overload with two generic
            // arguments and no parameters. It is then closed over the host interface and
            // HostService.
            container.RegisterTypeInstance(host, typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create), 2, Type.EmptyTypes)!
                .MakeGenericMethod(host, typeof(HostService)).Invoke(null, null));
        }

        // The recorder wraps the container so that every registration the module makes is noted as
        // well as applied.
        var registrar = new RecordingRegistrar(container);
        new TicketsystemModule().Configure(registrar);
        return (container, registrar.Registered);
    }

    /// <summary>
    /// Left out: the main screen and its window (the list's filter bar takes a WPF editor, which needs WPF to load) and the predefined-answer
    /// editor (its caller builds it around the answer being edited).
    /// </summary>
    private static readonly Type[] NotResolvedHeadless =
    {
        typeof(TicketsystemController), typeof(TicketsystemDialogController),
        typeof(EditPredefinedAnswerController), typeof(EditPredefinedAnswerDialogController),
    };

    /// <summary>The other parts of the program the service desk opens (customers, orders, articles …), which the host hands in.</summary>
    private static readonly Type[] HostServices =
    {
        typeof(IKundeBearbeitenDialogService), typeof(IAuftragsdetailsDialogService), typeof(IVersandverwaltungCoreConnector),
        typeof(IArtikelDetailsCoreConnector), typeof(IRechnungskorrekturDialogService), typeof(IRechnungsdetailsDialogService),
        typeof(IRetourenCoreConnector), typeof(IEingangsRechnungCoreConnector), typeof(IBeschaffungCoreConnector),
        typeof(IServicedeskCoreConnector), typeof(IWorkflowDispatcherCoreConnector), typeof(IAppStateManager),
    };

    /// <summary>Stands for a host service: the calls return nothing.</summary>
    public class HostService : DispatchProxy
    {
        /// <summary>
        /// Value-type results get a default instance, for example false for bool or 0 for int. Void
        /// and reference-type results get null.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }

    /// <summary>
    /// Returns null when the type resolves; otherwise it returns the reason it did not.
    /// </summary>
    private static string Resolve(DiContainer container, Type type)
    {
        try
        {
            // The resolved object must also be an instance of the requested type, or it counts as
            // a failure.
            return type.IsInstanceOfType(container.GetInstance(type)) ? null : "not resolved";
        }
        catch (Exception e)
        {
            while (e.InnerException is not null) e = e.InnerException;
            return e.Message;
        }
    }

    /// <summary>Hands the registrations on to the container and notes the registered types.</summary>
    private sealed class RecordingRegistrar(DiContainer container) : ServiceCollection, ITypeRegistrar
    {
        /// <summary>
        /// Types in call order. A type registered twice appears twice.
        /// </summary>
        public List<Type> Registered { get; } = new();

        private void Note(Type type) => Registered.Add(type);

        /// <summary>
        /// Each supported overload notes the type and then forwards it unchanged. Named
        /// registrations and RegisterTypeAll throw, so a module using them fails the test.
        /// </summary>
        public void RegisterType<TRegister>() { Note(typeof(TRegister)); container.RegisterType<TRegister>(); }
        public void RegisterType<TRegister, TImplementation>() where TImplementation : TRegister { Note(typeof(TRegister)); container.RegisterType<TRegister, TImplementation>(); }
        public void RegisterType<TRegister, TImplementation>(string registrationName) where TImplementation : TRegister => throw new NotSupportedException();
        public void RegisterType<TRegister>(Func<IInstanceResolver, TRegister> factory) { Note(typeof(TRegister)); container.RegisterType(factory); }
        public void RegisterType(Type registerType, Type implementingType) { Note(registerType); container.RegisterType(registerType, implementingType); }
        public void RegisterType(Type registerType, Type implementingType, string registrationName) => throw new NotSupportedException();
        public void RegisterTypeInstance<TRegister>(TRegister instance) { Note(typeof(TRegister)); container.RegisterTypeInstance(instance); }
        public void RegisterTypeInstance<TRegister>(Func<IServiceFactory, TRegister> factory) { Note(typeof(TRegister)); container.RegisterTypeInstance(factory); }
        /// <summary>
        /// This overload notes the type passed as implementationType, the key the instance is
        /// registered under.
        /// </summary>
        public void RegisterTypeInstance(Type implementationType, object instance) { Note(implementationType); container.RegisterTypeInstance(implementationType, instance); }
        public void RegisterTypeInstance<TRegister, TImplementation>() where TImplementation : TRegister { Note(typeof(TRegister)); container.RegisterTypeInstance<TRegister, TImplementation>(); }
        /// <summary>
        /// The immediate-creation flag is dropped and the call is treated as a plain instance
        /// registration.
        /// </summary>
        public void RegisterTypeInstance<TRegister, TImplementation>(bool immediateCreation) where TImplementation : TRegister =>
            RegisterTypeInstance<TRegister, TImplementation>();
        public void RegisterTypeAll(Type implementationToResolve, List<Type> interfacesToRegister, bool useTypeNameAsRegistrationName) => throw new NotSupportedException();
    }
}
