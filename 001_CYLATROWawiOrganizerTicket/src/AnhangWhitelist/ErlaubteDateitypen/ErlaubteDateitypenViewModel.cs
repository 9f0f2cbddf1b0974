/*
 * Page view model for the allowed file types screen. It exposes the list, the add and remove
 * commands, and the whitelist on/off switch, which reads and writes the shared aggregate.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public class ErlaubteDateitypenViewModel : WawiViewModelBase
	{
		private readonly IAnhangWhitelistAggregate _aggregate;

		public ErlaubteDateitypenViewModel(IAnhangWhitelistAggregate aggregate,
			IListViewModel<ErlaubterDateitypViewModel> managedFileTypesListViewModel,
			AddErlaubteDateitypCommand addRowCommand,
			RemoveErlaubteDateitypCommand removeRowCommand)
		{
			_aggregate = aggregate;
			this.ManagedFileTypesListViewModel = managedFileTypesListViewModel;
			this.AddRowCommand = addRowCommand;
			this.RemoveRowCommand = removeRowCommand;
		}

		public IListViewModel<ErlaubterDateitypViewModel> ManagedFileTypesListViewModel { get; }

		public AddErlaubteDateitypCommand AddRowCommand { get; }

		public RemoveErlaubteDateitypCommand RemoveRowCommand { get; }

		public bool AllowManagedFileTypesOnly
		{
			get => _aggregate.IstErlaubteDateitypenAktiv;
			set
			{
				// When the aggregate rejects the value, nothing is stored and no change is raised.
				// After an accepted change, both commands requery CanExecute, since each of them
				// depends on this flag.
				if (_aggregate.CanUpdateErlaubteDateitypenGlobalAktiv(value))
				{
					_aggregate.UpdateErlaubteDateitypenGlobalAktiv(value);
					RaisePropertyChanged(nameof(AllowManagedFileTypesOnly));
					AddRowCommand.RaiseCanExecuteChanged();
					this.RemoveRowCommand.RaiseCanExecuteChanged();
				}
			}
		}
	}
}
