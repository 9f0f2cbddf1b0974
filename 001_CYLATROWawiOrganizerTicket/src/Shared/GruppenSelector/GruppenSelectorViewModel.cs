/*
 * Holds the state of a group picker: the source of checkable groups, the create and combo-box
 * removal commands, the search text, the create button's text and visibility, and the list of
 * selected group tokens the view shows. Setting SearchExpression raises SearchExpressionChanged so
 * a listener can react to each change of the text. Adding and removing tokens never edit the list
 * in place; both build a new list and assign it through the property setter, so SetField runs on
 * every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

public class GruppenSelectorViewModel : WawiViewModelBase
{
    private string _createButtonText;
    private Visibility _createButtonVisibility;

    private string _searchExpression;

    /// <summary>
    /// Typed as object, yet every add or remove rebuilds it with CheckableGruppeViewModel entries
    /// only.
    /// </summary>
    private IList<object> _ticketGruppeDisplayTokens = new List<object>();

    public GruppenSelectorViewModel(ObservableDataSource<CheckableGruppeViewModel> gruppen,
        CreateNewGruppeCommand createNewGruppeCommand,
        GruppenRemovedThroughComboBoxEditCommand gruppenRemovedThroughComboBoxEditCommand)
    {
        // All three dependencies are required; the constructor rejects null for any of them before
        // anything is assigned.
        CodeGuard.ArgumentNotNull(gruppen, nameof(gruppen));
        CodeGuard.ArgumentNotNull(createNewGruppeCommand, nameof(createNewGruppeCommand));
        CodeGuard.ArgumentNotNull(gruppenRemovedThroughComboBoxEditCommand,
            nameof(gruppenRemovedThroughComboBoxEditCommand));

        Gruppen = gruppen;
        CreateNewGruppeCommand = createNewGruppeCommand;
        GruppenRemovedThroughComboBoxEditCommand = gruppenRemovedThroughComboBoxEditCommand;
    }

    public ObservableDataSource<CheckableGruppeViewModel> Gruppen { get; }

    public CreateNewGruppeCommand CreateNewGruppeCommand { get; }

    public GruppenRemovedThroughComboBoxEditCommand GruppenRemovedThroughComboBoxEditCommand
    {
        get;
    }

    public string SearchExpression
    {
        get => _searchExpression;
        set
        {
            SetField(ref _searchExpression, value);
            // The event fires on every set, even when the value is unchanged, because its call
            // does not depend on SetField.
            SearchExpressionChanged?.Invoke(this, _searchExpression);
        }
    }

    public string CreateButtonText
    {
        get => _createButtonText;
        set => SetField(ref _createButtonText, value);
    }

    public Visibility CreateButtonVisibility
    {
        get => _createButtonVisibility;
        set => SetField(ref _createButtonVisibility, value);
    }

    public IList<object> TicketGruppeDisplayTokens
    {
        get => _ticketGruppeDisplayTokens;
        set => SetField(ref _ticketGruppeDisplayTokens, value);
    }

    internal event EventHandler<string> SearchExpressionChanged;

    public void RemoveFromDisplayTokens(CheckableGruppeViewModel viewModel)
    {
        // A null list is replaced with an empty one, and nothing else happens for that call.
        if (_ticketGruppeDisplayTokens is null)
        {
            TicketGruppeDisplayTokens = new List<object>();
            return;
        }

        // Except uses default equality, so only an entry equal to the argument is dropped; OfType
        // drops entries of other types, and DistinctBy keeps the first entry for each GruppeKey.
        // Example: [A(key 1), B(key 2)] minus B gives [A].
        var enumerable = _ticketGruppeDisplayTokens.Except(viewModel.Yield())
            .OfType<CheckableGruppeViewModel>()
            .DistinctBy(x => x.GruppeKey);
        TicketGruppeDisplayTokens = new List<object>(enumerable);
    }

    public void AddToDisplayTokens(CheckableGruppeViewModel viewModel)
    {
        // Concat appends the argument at the end, and DistinctBy keeps the first entry per key, so
        // adding A2 with key 1 to [A(key 1)] still gives [A], though in a new list.
        var enumerable = _ticketGruppeDisplayTokens.Concat(viewModel.Yield())
            .OfType<CheckableGruppeViewModel>()
            .DistinctBy(x => x.GruppeKey);
        TicketGruppeDisplayTokens = new List<object>(enumerable);
    }
}
