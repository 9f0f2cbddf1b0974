/*
 * Registers the ticket system's services, repositories, data gateways, background schedulers and
 * workers, view controllers and dialog controllers with the application's type registrar when the
 * module is configured. Configure runs all of these registrations first and only then defers to
 * the module base. Most entries map an interface, or a class on its own, through RegisterType; a
 * few use RegisterTypeInstance, and one message hub object is built here and handed over as an
 * instance. Shutdown has an empty body.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using System.Diagnostics.CodeAnalysis;
    using FilteringContainer;
    using FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;
    using FilteringContainer.GruppenTree;
    using FilteringContainer.GruppenTree.EditGruppeDialog;
    using GruppenBerechtigungsVerwaltung;
    using GruppenBerechtigungsVerwaltung.Benutzergruppen;
    using GruppenBerechtigungsVerwaltung.Sichtbarkeiten;
    using AnhangWhitelist;
    using Contracts;
    using Contracts.Vorgangserkennung;
    using CreateTicketDialog;
    using CreateTicketDialog.UI;
    using Easy.MessageHub;
    using Core;
    using Core.Contracts.Vorgangserkennung;
    using Contracts.Licence;
    using PostfachVerwaltung;
    using Shared.Attachments;
    using Shared.EmailAusgangskanalSelection;
    using Shared.PredefinedAnswersButton.EditPredefinedAnswer;
    using Shared.SelectAnsprechpartner;
    using SignaturVerwaltung;
    using StatusVerwaltung;
    using Ticketdetails.SingleTicketSelected;
    using Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
    using Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
    using Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
    using Ticketdetails.MultipleTicketsSelected;
    using Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
    using TicketList;
    using Wawi.Contracts.Mvcvm.Controller;
    using Infrastructure.Ioc;
    using Infrastructure.Modularity;
    using Contracts.Retoure;
    using Services.PasswordMigration;
    using Services;
    using Services.InboundCommunication;
    using Services.Retoure;
    using Services.Vorgangserkennung;

    public class TicketsystemModule : ModuleBase
    {
        /// <summary>
        /// Fixed module name, exposed as a static property so it is available without an instance.
        /// </summary>
        public static string Name => "TicketsystemModule";

        /// <summary>
        /// Full path of the file this module's assembly was loaded from; the null-forgiving
        /// operator only silences the nullable warning and checks nothing.
        /// </summary>
        public static string FileName => typeof(TicketsystemModule).Assembly.Location!;

        /// <summary>
        /// Registration comes before base.Configure, so whatever the base does while configuring
        /// already finds this module's types registered.
        /// </summary>
        public override void Configure(ITypeRegistrar typeRegistrar)
        {
            RegisterTypes(typeRegistrar);
            
            base.Configure(typeRegistrar);
        }

        /// <summary>
        /// Consists only of registration calls and is excluded from code coverage by the attribute.
        /// Services and repositories come first, then two view controllers, then the controller
        /// block inside the region.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void RegisterTypes(ITypeRegistrar typeRegistrar)
        {
            // The context's interface and class are qualified with TicketList.EntityFramework
            // because that namespace is not imported.
            typeRegistrar.RegisterType<ITicketlisteModel, TicketlisteModel>();
            typeRegistrar.RegisterType<TicketList.EntityFramework.ITicketsystemEntityContext, TicketList.EntityFramework.TicketsystemEntityContext>();

            // The message hub is built once, here, while the module configures, and registered as
            // that object rather than as a type to construct.
            typeRegistrar.RegisterTypeInstance<IMessageHub>(new MessageHub());

            // Both Contracts.Vorgangserkennung and Core.Contracts.Vorgangserkennung are imported,
            // so the qualified names state which interface is meant. Schedulers go through
            // RegisterType while the matching workers use RegisterTypeInstance.
            typeRegistrar.RegisterType<Core.Contracts.Vorgangserkennung.IVorgangserkennungScheduler, Services.Vorgangserkennung.VorgangserkennungScheduler>();
            typeRegistrar.RegisterTypeInstance<Core.Contracts.Vorgangserkennung.IVorgangserkennungWorker, Services.Vorgangserkennung.VorgangserkennungWorker>();

            // The same worker/scheduler split for the Ansprechpartnererkennung pair, listed worker
            // first.
            typeRegistrar.RegisterTypeInstance<Contracts.Vorgangserkennung.IAnsprechpartnererkennungWorker, Services.Vorgangserkennung.AnsprechpartnererkennungWorker>();
            typeRegistrar.RegisterType<Contracts.Vorgangserkennung.IAnsprechpartnererkennungScheduler, Services.Vorgangserkennung.AnsprechpartnererkennungScheduler>();

            // The dispatcher's class lives in Services directly, not in
            // Services.Vorgangserkennung.
            typeRegistrar.RegisterType<Core.Contracts.Vorgangserkennung.IVorgangsDispatcher, Services.VorgangsDispatcher>();

            // The runtime manager also goes through RegisterTypeInstance, like the two workers.
            typeRegistrar.RegisterTypeInstance<ITicketsystemRuntimeManager, Services.TicketsystemRuntimeManager>();
            
            typeRegistrar.RegisterType<ITicketsystemRetoureService, TicketsystemRetoureService>();

            // Registered under its own class only, so it is resolved by asking for
            // MaintenanceService itself.
            typeRegistrar.RegisterType<MaintenanceService>();

            // The service desk's own services and the licence stand-in (the licence server is not part of this source).
            typeRegistrar.RegisterType<CYLATRO.Wawi.License.Core.Contracts.ILicenseService, CYLATRO.Wawi.License.Core.Contracts.LicenseServiceStandIn>();
            // The attachment whitelist aggregate uses RegisterTypeInstance while its service on
            // the next line uses RegisterType.
            typeRegistrar.RegisterTypeInstance<Core.Domain.AnhangWhitelist.IAnhangWhitelistAggregate, Core.Domain.AnhangWhitelist.AnhangWhitelistAggregate>();
            typeRegistrar.RegisterType<Core.Domain.AnhangWhitelist.IAnhangWhitelistService, Core.Domain.AnhangWhitelist.AnhangWhitelistService>();
            typeRegistrar.RegisterType<Core.Domain.ExternalCommunication.InboundCommunication.ICreateTicketsFromMailsService, Core.Domain.ExternalCommunication.InboundCommunication.CreateTicketsFromMailsService>();
            // IExternalCommunicationService is served by a class named as a repository.
            typeRegistrar.RegisterType<Core.Domain.ExternalCommunication.IExternalCommunicationService, Core.Domain.ExternalCommunication.ExternalCommunicationRepository>();
            typeRegistrar.RegisterType<Core.Domain.ExternalCommunication.OutboundCommunication.IOutboundCommunicationService, Core.Domain.ExternalCommunication.OutboundCommunication.OutboundCommunicationService>();
            // The mail-sending contract lives in Core.Contracts but its class in
            // ApplicationServices.Mailing.
            typeRegistrar.RegisterType<Core.Contracts.ApplicationServices.ISendEmailService, ApplicationServices.Mailing.SendEmailService>();
            typeRegistrar.RegisterType<Core.Contracts.Ticketlist.ISettingsRepository, Core.Repository.SettingsRepository>();
            typeRegistrar.RegisterType<Core.Contracts.Ticketlist.IServicedeskQuickFilterService, Core.Repository.ServicedeskQuickFilterService>();
            typeRegistrar.RegisterType<Core.Contracts.MultiWawiSynchronization.IMultiWawiSynchronizationService, Core.Domain.MultiWawiSynchronization.MultiWawiSynchronizationService>();
            typeRegistrar.RegisterType<Core.Contracts.Vorgangserkennung.IAnsprechpartnerErkennungService, ApplicationServices.Vorgangserkennung.AnsprechpartnerErkennungService>();
            typeRegistrar.RegisterType<Core.Repository.IAnsprechpartnererkennungRepository, Core.Repository.AnsprechpartnererkennungRepository>();
            typeRegistrar.RegisterType<Core.Domain.Kontakterkennung.IKontakterkennungKontaktMatcher, Core.Domain.Kontakterkennung.KontakterkennungKontaktMatcher>();
            typeRegistrar.RegisterType<Core.Contracts.Vorgangserkennung.IVorgangserkennungService, ApplicationServices.Vorgangserkennung.VorgangserkennungService>();
            typeRegistrar.RegisterType<Core.Repository.IMessageRepository, Core.Repository.MessageRepository>();
            typeRegistrar.RegisterType<Core.Repository.Vorgangserkennung.IVorgaengeRepository, Core.Repository.Vorgangserkennung.VorgaengeRepository>();
            typeRegistrar.RegisterType<Core.Repository.Vorgangserkennung.IVorgangserkennungSaveService, Core.Repository.Vorgangserkennung.VorgangserkennungSaveService>();
            typeRegistrar.RegisterType<Core.Domain.InboundCommunication.IInputChannelConnectionTester, ApplicationServices.InboundCommunication.TcpConnectionTester>();
            typeRegistrar.RegisterType<IRespondToMultipleTicketsService, RespondToMultipleTicketsService>();
            typeRegistrar.RegisterType<Core.Contracts.ITicketsystemWindowService, TicketsystemWindowService>();
            // TicketService is registered twice, as its own class and under ITicketService, so it
            // can be requested either way.
            typeRegistrar.RegisterType<Core.Domain.Ticket.TicketService>();
            typeRegistrar.RegisterType<Core.Domain.Ticket.ITicketService, Core.Domain.Ticket.TicketService>();
            // SignaturVerwaltungService, like CreateTicketFromDialogService below, has no
            // interface here and is requested by class.
            typeRegistrar.RegisterType<Core.Domain.Signatur.SignaturVerwaltungService>();
            // The dialogs' services: tickets created or edited in the dialog, ticket numbers, saved filters.
            typeRegistrar.RegisterType<Core.CreateTicketFromDialog.CreateTicketFromDialogService>();
            // Both data gateways are named with full CYLATRO.Data namespaces, since neither
            // namespace is imported.
            typeRegistrar.RegisterType<CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung.INummernkreiseGateway, CYLATRO.Data.DataGateway.Gateways.NummernkreiseVerwaltung.NummernkreiseGateway>();
            typeRegistrar.RegisterType<CYLATRO.Data.DataGateway.Contracts.Benutzer.IBenutzerSuchfilterDataGateway, CYLATRO.Data.DataGateway.Gateways.Benutzer.BenutzerSuchfilterDataGateway>();
            // The list's and the details' services.
            typeRegistrar.RegisterType<Core.Domain.ExternalCommunication.OutboundCommunication.IAddMessageService, Core.Domain.ExternalCommunication.OutboundCommunication.AddMessageService>();
            typeRegistrar.RegisterType<Core.Domain.ExternalCommunication.OutboundCommunication.ISignaturenService, Core.Domain.ExternalCommunication.OutboundCommunication.SignaturenService>();
            typeRegistrar.RegisterType<Core.Contracts.Ticket.IOffeneSendungenService, Core.Domain.Ticket.OffeneSendungenService>();
            typeRegistrar.RegisterType<Core.Contracts.Customer.ICustomerService, Core.Domain.Customer.CustomerService>();
            typeRegistrar.RegisterType<Core.Contracts.ApplicationServices.ITicketPaperbinService, Core.Domain.Ticketlist.TicketPaperbinService>();
            typeRegistrar.RegisterType<Core.Contracts.ApplicationServices.IDeleteTicketsService, Core.Domain.Ticketlist.DeleteTicketsService>();
            typeRegistrar.RegisterType<Core.Contracts.Filesystem.IFilesystemAccessService, Core.Domain.Filesystem.FilesystemAccessService>();

            // The two view controllers are registered by class, outside the region.
            typeRegistrar.RegisterType<TicketInformationsViewController>();
            typeRegistrar.RegisterType<MultipleTicketsSelectedViewController>();

            #region Auto generierte Registrierungen !!! Nicht mit der Hand ändern !!!
            // Entries here are mostly controllers, dialog controllers and UI services, and most
            // are registered by their own class.
            typeRegistrar.RegisterType<FilteringContainerController>();
            typeRegistrar.RegisterType<SingleTicketSelectedController>();
            typeRegistrar.RegisterType<EmailAusgangskanalSelectionController>();
            typeRegistrar.RegisterType<TicketsystemController>();
            typeRegistrar.RegisterType<ITicketPostfachVerwaltungDialogController, TicketPostfachVerwaltungDialogController>();
            typeRegistrar.RegisterType<Mvvm.Controller.IControllerBuilder, Wawi.Contracts.Mvcvm.Controller.ControllerBuilder>();
            // AttachmentsController is registered both under IAttachmentsController and, two lines
            // down, as its own class.
            typeRegistrar.RegisterType<IAttachmentsController, AttachmentsController>();
            typeRegistrar.RegisterType<CreateTicketDialogController>();
            typeRegistrar.RegisterType<AttachmentsController>();
            typeRegistrar.RegisterType<AttachmentViewModelFactory>();
            typeRegistrar.RegisterType<TicketsystemDialogController>();
            typeRegistrar.RegisterType<CreateTicketController>();
            // Inner controllers and their dialog controllers are listed in pairs, as here and for
            // EditGruppe, RespondToMultipleTickets, FilterVerwaltung, SignaturVerwaltung,
            // StatusVerwaltung, AnhangWhitelist and GruppenBerechtigungen.
            typeRegistrar.RegisterType<EditPredefinedAnswerDialogController>();
            typeRegistrar.RegisterType<EditPredefinedAnswerController>();
            typeRegistrar.RegisterType<SelectAnsprechpartnerController>();
            typeRegistrar.RegisterType<EditGruppeController>();
            typeRegistrar.RegisterType<EditGruppeDialogController>();
            typeRegistrar.RegisterType<RespondToMultipleTicketsDialogController>();
            typeRegistrar.RegisterType<RespondToMultipleTicketsController>();
            typeRegistrar.RegisterType<TicketPostfachVerwaltungController>();
            typeRegistrar.RegisterType<FilterVerwaltungDialogController>();
            typeRegistrar.RegisterType<FilterVerwaltungController>();
            typeRegistrar.RegisterType<SignaturVerwaltungDialogController>();
            typeRegistrar.RegisterType<SignaturVerwaltungController>();
            typeRegistrar.RegisterType<StatusVerwaltungDialogController>();
            typeRegistrar.RegisterType<StatusVerwaltungController>();
            typeRegistrar.RegisterType<AnhangWhitelistDialogController>();
            typeRegistrar.RegisterType<AnhangWhitelistController>();
            typeRegistrar.RegisterType<BenutzergruppenController>();
            typeRegistrar.RegisterType<SichtbarkeitenController>();
            typeRegistrar.RegisterType<GruppenBerechtigungenController>();
            typeRegistrar.RegisterType<GruppenBerechtigungenDialogController>();
            typeRegistrar.RegisterType<RecentMetadataController>();
            typeRegistrar.RegisterType<GruppeTreeController>();
            typeRegistrar.RegisterType<OffeneSendungenSelectionController>();
            // The UI service for answering several tickets sits next to
            // IRespondToMultipleTicketsService, which is registered above the region.
            typeRegistrar.RegisterType<IRespondToMultipleTicketsUiService, RespondToMultipleTicketsUiService>();
            // EnsureOutputChannelExistsService and CreateOrEditTicketDialogService are requested
            // by class, not by interface.
            typeRegistrar.RegisterType<EnsureOutputChannelExistsService>();
            typeRegistrar.RegisterType<CreateOrEditTicketDialogService>();
            // Within the region, only the application service uses RegisterTypeInstance.
            typeRegistrar.RegisterTypeInstance<ITicketsystemApplicationService, TicketsystemApplicationService>();
            typeRegistrar.RegisterType<InputChannelController>();
            #endregion Auto generierte Registrierungen !!! Nicht mit der Hand ändern !!!
        }

        /// <summary>
        /// Use this method to invoke de-initialization code from modules during the shutdown of the application.
        /// </summary>
        public override void Shutdown()
        {
            // Do nothing
        }
    }
}
