/*
 * Holds what the customer tab binds to: the list view model from the list view controller, the
 * search, key-up and select-and-close commands, and the search text. SelectKundeController writes
 * SearchText in SetSearchString and ClearSearchText, and changes go through the base SetField.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

/// <summary>
/// The ViewModel of the SelectKundenDialog
/// </summary>
public class SelectKundeViewModel : WawiViewModelBase
{
    private string? _searchText;

    public SelectKundeViewModel(IListViewModel<KundeViewModel> kundenListViewModel, SearchCommand searchCommand, KeyUpOnTextBoxCommand keyUpOnTextBoxCommand, SelectKundeAndCloseDialogCommand selectKundeAndCloseDialogCommand)
    {
        KundenListViewModel = kundenListViewModel;
        SearchCommand = searchCommand;
        KeyUpOnTextBoxCommand = keyUpOnTextBoxCommand;
        SelectKundeAndCloseDialogCommand = selectKundeAndCloseDialogCommand;
    }

    public IListViewModel<KundeViewModel> KundenListViewModel { get; }

    public SearchCommand SearchCommand { get; }

    public KeyUpOnTextBoxCommand KeyUpOnTextBoxCommand { get; }

    public SelectKundeAndCloseDialogCommand SelectKundeAndCloseDialogCommand { get; }

    public string? SearchText
    {
        get => _searchText;
        set => SetField(ref _searchText, value);
    }
}
