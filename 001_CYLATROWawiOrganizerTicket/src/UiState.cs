/*
 * Translates a ticket-system UI use case into a fixed set of fifteen flags saying what to refresh,
 * reset, restore or load. UiStateFactory takes the use case from a UseCaseInformation, plus
 * whether a group and a filter are currently selected, and builds one immutable UiState per call;
 * some cases copy extra switches from the UseCaseInformation. Any use case without a branch
 * throws.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using System;

    internal class UiState
    {
        /// <summary>
        /// The factory passes arguments by position, and the parameter order differs from the
        /// assignment order below, so read each call against this list: group, filter, restore
        /// selection, reset details, refresh list, load details, draft, show messages, reload
        /// items, then RefreshTicketMessagesInList through
        /// RefreshTicketKundeLieferantInTicketchronik and finally ShowAddedMessageMessage.
        /// </summary>
        internal UiState(bool considerSelectedGruppe, bool considerSelectedFilter, bool restoreTicketSelection, bool resetDetailView, bool refreshTicketliste,
            bool loadTicketInDetailsView, bool createDraft,  bool showMessagesInDetailView, bool reloadTicketItemsInDetails, bool refreshTicketMessagesInList,
            bool refreshTicketStatus, bool refreshTicketAgent, bool refreshTicketLetztesDatum, bool refreshTicketKundeLieferantInTicketchronik, bool showAddedMessageMessage)
        {
            ResetDetailView = resetDetailView;
            RefreshTicketliste = refreshTicketliste;
            LoadTicketInDetailsView = loadTicketInDetailsView;
            CreateDraft = createDraft;
            ShowMessagesInDetailView = showMessagesInDetailView;
            ReloadTicketItemsInDetails = reloadTicketItemsInDetails;
            RefreshTicketMessagesInList = refreshTicketMessagesInList;
            RefreshTicketStatus = refreshTicketStatus;
            RefreshTicketAgent = refreshTicketAgent;
            RefreshTicketLetztesDatum = refreshTicketLetztesDatum;
            RefreshTicketKundeLieferantInTicketchronik = refreshTicketKundeLieferantInTicketchronik;
            ShowAddedMessageMessage = showAddedMessageMessage;
            RestoreTicketSelection = restoreTicketSelection;
            ConsiderSelectedGruppe = considerSelectedGruppe;
            ConsiderSelectedFilter = considerSelectedFilter;
        }

        internal bool ResetDetailView { get; }

        internal bool RestoreTicketSelection { get; }

        internal bool ConsiderSelectedGruppe { get; }

        internal bool ConsiderSelectedFilter { get; }

        internal bool RefreshTicketliste { get; }

        internal bool LoadTicketInDetailsView { get; }

        internal bool CreateDraft { get; }

        internal bool ShowMessagesInDetailView { get; }

        internal bool ReloadTicketItemsInDetails { get; }

        internal bool RefreshTicketMessagesInList { get; }

        internal bool RefreshTicketStatus { get; }
        
        internal bool RefreshTicketAgent { get; }
        
        internal bool RefreshTicketLetztesDatum { get; }

        internal bool RefreshTicketKundeLieferantInTicketchronik { get; }

#pragma warning disable CA1822
        public bool ShowAddedMessageMessage { get; } 
#pragma warning restore CA1822
    }

    internal static class UiStateFactory
    {
        internal static UiState CreateUiState(UseCaseInformation useCaseInformation, bool gruppeSelected, bool filterSelected)
        {
            switch (useCaseInformation.UseCase)
            {
                case UiUseCase.SelectPaperbin:
                    // Selecting the paper bin ignores the current group and filter: only the
                    // details reset and the list refresh are set.
                    return new UiState(false, false, false, true, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.DeselectPaperbin:
                    // Leaving the paper bin takes the group and filter selection into account
                    // again.
                    return new UiState(gruppeSelected, filterSelected, false, true, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.FilterTickets:
                    // Filtering always considers the selected group and never the selected filter,
                    // whatever the caller passes in.
                    return new UiState(true, false, false, true, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.CreateTicketFromRetoure:
                case UiUseCase.CreateTicketThroughDialog:
                case UiUseCase.CreateTicketFromInputChannel:
                case UiUseCase.RefreshAllData:
                    // These restore the selection and refresh the list, leaving the details view
                    // as it is.
                    return new UiState(gruppeSelected, filterSelected, true, false, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.EditTicketThroughDialog:
                    return new UiState(gruppeSelected, filterSelected, true, false, true, false, false, false, false, false, false, false, false, true, false);
                case UiUseCase.ChangeGruppeOnTicket:
                    // Exactly one of restore selection and reset details is set:
                    // ForceRestoreTicketlisteSelection true restores the list selection, false
                    // resets the details view instead.
                    return new UiState(gruppeSelected, filterSelected, useCaseInformation.ForceRestoreTicketlisteSelection, !useCaseInformation.ForceRestoreTicketlisteSelection, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.DeleteTicket:
                case UiUseCase.MergeTicket:
                case UiUseCase.RestoreTicket:
                case UiUseCase.MoveTicketToPaperbin:
                case UiUseCase.SelectQuickFilter:
                case UiUseCase.SelectFilter:
                    return new UiState(gruppeSelected, filterSelected, false, true, true, false, false, false, false, false, false, false, false, false, false);
                case UiUseCase.KundeEditieren:
                    // Same as the dialog edit case, plus a details reset.
                    return new UiState(gruppeSelected, filterSelected, true, true, true, false, false, false, false, false, false, false, false, true, false);
                case UiUseCase.KundeLieferantInTicketdetailsGesetzt:
                    // Both KundeLieferant cases restore, reset, refresh, load, show and reload;
                    // only the context-menu case below also creates a draft.
                    return new UiState(gruppeSelected, filterSelected, true, true, true, true, false, true, true, false, false, false, false, true, false);
                case UiUseCase.KundeLieferantInKontextmenueGesetzt:
                    return new UiState(gruppeSelected, filterSelected, true, true, true, true, true, true, true, false, false, false, false, true, false);
                case UiUseCase.ChangeShowEmbeddedImages:
                case UiUseCase.SelectTicketsInUi:
                    // Selecting tickets or changing embedded images only works on the details
                    // side: the list is not refreshed, and the draft flag comes from the caller.
                    return new UiState(false, false, false, false, false, true, useCaseInformation.CreateDraft, true, false, false, false, false, false, false, false);
                case UiUseCase.ChangeTicketFromMailCrawler:
                    // The mail crawler case always creates a draft and shows messages but does not
                    // load the ticket in the details view; reloading items follows
                    // ForceReloadTicketItems.
                    return new UiState(false, false, false, false, false, false, true, true, useCaseInformation.ForceReloadTicketItems, false, false, false, false, false, false);
                case UiUseCase.AddMessageToTicket:
                    // The only case that sets ShowAddedMessageMessage.
                    return new UiState(false, false, false, false, false, true, true, true, true, false, false, false, false, false, true);
                case UiUseCase.ChangeTicketMessage:
                    return new UiState(false, false, false, false, false, true, false, true, useCaseInformation.ForceReloadTicketItems, false, false, false, false, false, false);
                case UiUseCase.RespondToTicket:
                    // The only case that refreshes the ticket's messages, status, agent and
                    // LetztesDatum in the list.
                    return new UiState(false, false, false, false, false, true, false, true, useCaseInformation.ForceReloadTicketItems, true, true, true, true, false, false);
                default:
                    // The whole UseCaseInformation, not just its UseCase, is reported as the
                    // actual value.
                    throw new ArgumentOutOfRangeException(nameof(useCaseInformation), useCaseInformation, null);
            }
        }
    }
}
