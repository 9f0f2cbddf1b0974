/*
 * Pins down the UI state that UiStateFactory derives from use-case information: per use case,
 * which list and detail actions are switched on. The two trailing booleans passed to CreateUiState
 * stay fixed within each test.
 */
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>The main screen's table from use case to what the list and the details do.</summary>
public sealed class UiStateTests
{
    // Columns: considerGruppe, considerFilter, restoreSelection, resetDetails, refreshList, loadDetails, createDraft, reloadItems.
    [Theory]
    [InlineData((int)UiUseCase.SelectPaperbin, false, false, false, true, true, false, false, false)]
    [InlineData((int)UiUseCase.DeselectPaperbin, true, true, false, true, true, false, false, false)]
    [InlineData((int)UiUseCase.FilterTickets, true, false, false, true, true, false, false, false)]
    [InlineData((int)UiUseCase.RefreshAllData, true, true, true, false, true, false, false, false)]
    [InlineData((int)UiUseCase.DeleteTicket, true, true, false, true, true, false, false, false)]
    [InlineData((int)UiUseCase.AddMessageToTicket, false, false, false, false, false, true, true, true)]
    public void Use_case_decides_list_and_details(int useCase, bool gruppe, bool filter, bool restore, bool reset, bool refresh, bool load, bool draft, bool reload)
    {
        // Selecting the paperbin ignores group and filter. Only RefreshAllData restores the
        // selection instead of resetting details, and AddMessageToTicket leaves the list alone but
        // loads details, creates a draft and reloads items.
        var state = UiStateFactory.CreateUiState(UseCaseInformation.CreateUseCaseInformation((UiUseCase)useCase), true, true);

        Assert.Equal((gruppe, filter, restore, reset, refresh, load, draft, reload),
            (state.ConsiderSelectedGruppe, state.ConsiderSelectedFilter, state.RestoreTicketSelection, state.ResetDetailView,
                state.RefreshTicketliste, state.LoadTicketInDetailsView, state.CreateDraft, state.ReloadTicketItemsInDetails));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Changing_a_group_either_restores_the_selection_or_resets_the_details(bool restore)
    {
        // Changing a group never reloads the detail items; the flag only chooses between keeping
        // the selection and clearing the details.
        var state = UiStateFactory.CreateUiState(UseCaseInformation.CreateUseCaseInformationForChangeGruppeOnTicket(restore), false, false);

        Assert.Equal(restore, state.RestoreTicketSelection);
        Assert.Equal(!restore, state.ResetDetailView);
        Assert.False(state.ReloadTicketItemsInDetails);
    }

    [Fact]
    public void Selecting_tickets_creates_a_draft_only_when_asked()
    {
        // Selecting tickets with the draft flag creates a draft without refreshing the list, and a
        // change from the mail crawler also reloads the items shown in the details.
        var withDraft = UiStateFactory.CreateUiState(UseCaseInformation.CreateUseCaseInformationForSelectTickets(UiUseCase.SelectTicketsInUi, null, true), true, true);
        var crawler = UiStateFactory.CreateUiState(UseCaseInformation.CreateUseCaseInformationForTicketsChangedFromMailCrawler(UiUseCase.ChangeTicketFromMailCrawler, null, true), true, true);

        Assert.True(withDraft.CreateDraft);
        Assert.False(withDraft.RefreshTicketliste);
        Assert.True(crawler.CreateDraft);
        Assert.True(crawler.ReloadTicketItemsInDetails);
    }
}
