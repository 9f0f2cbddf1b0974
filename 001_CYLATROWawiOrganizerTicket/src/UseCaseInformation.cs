/*
 * Carries a UI use case together with the ticket keys, tickets and switches that go with it. The
 * constructors are private and chain down to the six-argument one, filling omitted values with
 * false or null, so instances come only from the static factory methods. UiStateFactory reads
 * UseCase, CreateDraft and the two force flags.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using System.Collections.Generic;
    using Core.Domain.Ticket;
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;

    internal class UseCaseInformation
    {
        private UseCaseInformation(UiUseCase useCase)
            : this(useCase, false)
        {
        }

        /// <summary>
        /// For example, CreateUseCaseInformationForChangeGruppeOnTicket(true) ends up as
        /// (ChangeGruppeOnTicket, null keys, no draft, restore forced, no reload, no tickets).
        /// </summary>
        private UseCaseInformation(UiUseCase useCase, bool forceRestoreTicketlisteSelection)
            : this(useCase, null, false, forceRestoreTicketlisteSelection, false, null)
        {
        }

        private UseCaseInformation(UiUseCase useCase, ISet<TicketKey> ticketKeys)
            : this(useCase, ticketKeys, false)
        {
        }

        private UseCaseInformation(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft)
            : this(useCase, ticketKeys, createDraft, false, null)
        {
        }

        /// <summary>
        /// Here forceRestoreTicketlisteSelection is fixed to false and reloadTicketitems becomes
        /// ForceReloadTicketItems.
        /// </summary>
        private UseCaseInformation(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft, bool reloadTicketitems, ISet<TicketForUi>? ticketsForUi)
            : this(useCase, ticketKeys, createDraft, false, reloadTicketitems, ticketsForUi)
        {
        }

        private UseCaseInformation(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft, bool forceRestoreTicketlisteSelection, bool forceReloadTicketItems, ISet<TicketForUi>? ticketsForUi)
        {
            CreateDraft = createDraft;
            UseCase = useCase;
            ForceRestoreTicketlisteSelection = forceRestoreTicketlisteSelection;
            TicketKeys = ticketKeys;
            ForceReloadTicketItems = forceReloadTicketItems;
            TicketsForUi = ticketsForUi;
        }

        public bool CreateDraft { get; }

        internal UiUseCase UseCase { get; }

        internal bool ForceRestoreTicketlisteSelection { get; }

        /// <summary>
        /// Left null by the single-use-case factory and by the ChangeGruppeOnTicket factory.
        /// </summary>
        internal ISet<TicketKey>? TicketKeys { get; }

        internal bool ForceReloadTicketItems { get; }

        internal ISet<TicketForUi>? TicketsForUi { get; }

        /// <summary>
        /// Only the use case is set; every flag is false and both sets are null.
        /// </summary>
        internal static UseCaseInformation CreateUseCaseInformation(UiUseCase useCase)
        {
            return new UseCaseInformation(useCase);
        }

        /// <summary>
        /// The keys are passed on with no draft and neither force flag set.
        /// </summary>
        internal static UseCaseInformation CreateUseCaseInformation(UiUseCase useCase, ISet<TicketKey> ticketKeys)
        {
            return new UseCaseInformation(useCase, ticketKeys);
        }

        internal static UseCaseInformation CreateUseCaseInformationForSelectTickets(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft)
        {
            return new UseCaseInformation(useCase, ticketKeys, createDraft);
        }

        /// <summary>
        /// Builds exactly what CreateUseCaseInformationForSelectTickets builds; only the method
        /// name differs.
        /// </summary>
        internal static UseCaseInformation CreateUseCaseInformationForShowEmbeddedImagesChanged(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft)
        {
            return new UseCaseInformation(useCase, ticketKeys, createDraft);
        }

        internal static UseCaseInformation CreateUseCaseInformationForChangeGruppeOnTicket(bool restoreTicketlisteSelection)
        {
            return new UseCaseInformation(UiUseCase.ChangeGruppeOnTicket, restoreTicketlisteSelection);
        }

        /// <summary>
        /// The only factory that fills TicketsForUi.
        /// </summary>
        internal static UseCaseInformation CreateUseCaseInformationForTicketsChanged(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool createDraft, bool reloadTicketitems, ISet<TicketForUi>? ticketsForUi)
        {
            return new UseCaseInformation(useCase, ticketKeys, createDraft, reloadTicketitems, ticketsForUi);
        }

        /// <summary>
        /// CreateDraft is always true here and TicketsForUi is always null.
        /// </summary>
        internal static UseCaseInformation CreateUseCaseInformationForTicketsChangedFromMailCrawler(UiUseCase useCase, ISet<TicketKey>? ticketKeys, bool reloadTicketitems)
        {
            return new UseCaseInformation(useCase, ticketKeys, true, reloadTicketitems, null);
        }
    }
}
