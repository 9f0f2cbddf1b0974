/*
 * Holds what the customer selection view binds to: the customer list view model, the search,
 * key-up and select-and-close commands, and the editable search text. All values except SearchText
 * are set once in the constructor.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

public class SelectKundeViewModel : WawiViewModelBase
{
	/// <summary>
	/// Starts as null despite the non-nullable type, so SearchText returns null until the
	/// controller first assigns it.
	/// </summary>
	private string _searchText = null!;

	public SelectKundeViewModel(IListViewModel<KundeViewModel> kundenListViewModel, SearchCommand searchCommand, KeyUpOnTextBoxCommand keyUpOnTextBoxCommand, SelectKundeAndCloseDialogCommand selectKundeAndCloseDialogCommand)
	{
		this.KundenListViewModel = kundenListViewModel;
		this.SearchCommand = searchCommand;
		this.KeyUpOnTextBoxCommand = keyUpOnTextBoxCommand;
		this.SelectKundeAndCloseDialogCommand = selectKundeAndCloseDialogCommand;
	}

	public IListViewModel<KundeViewModel> KundenListViewModel { get; }

	public SearchCommand SearchCommand { get; }

	public KeyUpOnTextBoxCommand KeyUpOnTextBoxCommand { get; }

	public SelectKundeAndCloseDialogCommand SelectKundeAndCloseDialogCommand { get; }

	public string SearchText
	{
		get => _searchText;
		set => this.SetField(ref _searchText, value);
	}
}
