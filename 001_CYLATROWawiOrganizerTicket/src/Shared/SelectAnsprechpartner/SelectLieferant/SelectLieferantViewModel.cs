/*
 * Holds what the supplier tab binds to: the list view model created by the list view controller,
 * the search, key-up and select-and-close commands, and the search text. SelectLieferantController
 * writes SearchText in SetSearchString and ClearSearchText, and each change passes through the
 * base SetField.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

/// <summary>
/// The ViewModel of the action view.
/// </summary>
public class SelectLieferantViewModel : WawiViewModelBase
{
    private string? _searchText;

    public SelectLieferantViewModel(IListViewModel<LieferantViewModel> lieferantenListViewModel, SearchCommand searchCommand, KeyUpOnTextBoxCommand keyUpOnTextBoxCommand, SelectLieferantAndCloseDialogCommand selectLieferantAndCloseDialogCommand)
    {
        LieferantenListViewModel = lieferantenListViewModel;
        SearchCommand = searchCommand;
        KeyUpOnTextBoxCommand = keyUpOnTextBoxCommand;
        SelectLieferantAndCloseDialogCommand = selectLieferantAndCloseDialogCommand;
    }

    public IListViewModel<LieferantViewModel> LieferantenListViewModel { get; }

    public SearchCommand SearchCommand { get; }

    public KeyUpOnTextBoxCommand KeyUpOnTextBoxCommand { get; }

    public SelectLieferantAndCloseDialogCommand SelectLieferantAndCloseDialogCommand { get; }

    public string? SearchText
    {
        get => _searchText;
        set => SetField(ref _searchText, value);
    }
}
