/*
 * Connects the attachment whitelist aggregate to a list of allowed file types. The constructor
 * creates the list view controller, gives it a data source that wraps each aggregate file type in
 * a row view model, and builds the page view model with add and remove commands that point back
 * here. Rows load when initialization refreshes that source, and later edits change the aggregate
 * first and are then mirrored in the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public class ErlaubteDateitypenController : WawiContentControllerBase<ErlaubteDateitypenViewModel>
	{
		private readonly IAnhangWhitelistAggregate _aggregate;
		private readonly ObservableDataSource<ErlaubterDateitypViewModel> _dataSource;
		private readonly IListViewController<ErlaubterDateitypViewModel> _ManagedFileTypesListViewController;

		/// <inheritdoc />
		public ErlaubteDateitypenController(IAnhangWhitelistAggregate aggregate) : base()
		{
			_aggregate = aggregate;
			_ManagedFileTypesListViewController = ControllerBuilder.CreateControllerOfType<IListViewController<ErlaubterDateitypViewModel>>();

			// The data source is kept in a field so that initialization can refresh it.
			_ManagedFileTypesListViewController.DataSource = _dataSource = new(GetManagedFileTypesFromAggregate);
			ViewModel = new(
				_aggregate,
				_ManagedFileTypesListViewController.ViewModel,
				new AddErlaubteDateitypCommand(this),
				new RemoveErlaubteDateitypCommand(this));
		}

		internal void AddDateitypToAggregateAndDatasource(ErlaubterDateityp dateiTyp)
		{
			_aggregate.AddDateityp(dateiTyp);
			_ManagedFileTypesListViewController.Add(new ErlaubterDateitypViewModel(_aggregate, dateiTyp));
		}

		internal void Remove(ErlaubterDateitypViewModel parameter)
		{
			// A row is dropped from the list only if the aggregate agreed to remove its model.
			if (_aggregate.TryRemoveDateityp(parameter.GetModel()))
			{
				_ManagedFileTypesListViewController.Remove(parameter);
			}
		}

		protected override async Task OnInitializeAsync()
		{
			await _dataSource.RefreshDataAsync().ConfigureAwait(true);
		}

		private IEnumerable<ErlaubterDateitypViewModel> GetManagedFileTypesFromAggregate()
			=> _aggregate.GetDateitypen().Select(x => new ErlaubterDateitypViewModel(_aggregate, x));
	}
}
