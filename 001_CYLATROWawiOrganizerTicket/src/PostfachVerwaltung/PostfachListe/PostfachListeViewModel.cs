/*
 * View model for the mailbox list page. It holds the delete command, the two add commands and the
 * list view model, and exposes the list's row source. Its Validator gets two cross-row rules that
 * check all rows together: one for more than one standard outgoing channel, and one for duplicate
 * channel names.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe
{
	public class PostfachListeViewModel : WawiViewModelBase
	{
		public PostfachListeViewModel(
			DeletePostfachCommand deletePostfachCommand,
			AddEingangspostfachCommand addEingangspostfachCommand,
			AddAusgangspostfachCommand addAusgangspostfachCommand,
			IListViewModel<PostfachListViewModel> postfaecherListViewModel)
		{
			DeletePostfachCommand = deletePostfachCommand;
			AddEingangspostfachCommand = addEingangspostfachCommand;
			AddAusgangspostfachCommand = addAusgangspostfachCommand;
			PostfaecherListViewModel = postfaecherListViewModel;

			this.Validator.AddValidationRule(new CrossViewModelStandardValidationRule());
			this.Validator.AddValidationRule(new CrossViewModelNameValidationRule());
		}

		public DeletePostfachCommand DeletePostfachCommand { get; }

		public AddEingangspostfachCommand AddEingangspostfachCommand { get; }

		public AddAusgangspostfachCommand AddAusgangspostfachCommand { get; }

		public IListViewModel<PostfachListViewModel> PostfaecherListViewModel { get; }

		/// <summary>
		/// The cross-row rules read the rows through this property and act only when this property
		/// name is validated.
		/// </summary>
		public IDataSource<PostfachListViewModel> PostfachListViewModelsDataSource => this.PostfaecherListViewModel.DataSource;
	}
}
