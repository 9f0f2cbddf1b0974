/*
 * Loads a customer's newest shipments into the selection button and turns a chosen one into an
 * insertion request. The data source pulls its items through GetOffeneSendungenItems, which reads
 * _kundeKey. For that reason RefreshData sets the key before refreshing and then signals that
 * DataSource changed. All items share one command, which raises the view model's event with the
 * chosen item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class OffeneSendungenSelectionController : WawiContentControllerBase<OffeneSendungenSelectionButtonViewModel>
{
	private readonly ObservableDataSource<OffeneSendungViewModel> _itemsDatasource;
	private readonly IOffeneSendungenService _offeneSendungenService;
	private readonly ICommand _itemSelectedCommand;

	private KundeKey _kundeKey;

	public OffeneSendungenSelectionController(IOffeneSendungenService offeneSendungenService)
	{
		_offeneSendungenService = offeneSendungenService;
		_itemsDatasource =
			new ObservableDataSource<OffeneSendungViewModel>(() => GetOffeneSendungenItems());
		_itemSelectedCommand = new DelegateCommand<OffeneSendungViewModel>(OnOffeneSendungSelected);
		ViewModel = new OffeneSendungenSelectionButtonViewModel(_itemsDatasource);
	}

	private void OnOffeneSendungSelected(OffeneSendungViewModel item)
	{
		ViewModel.RaiseOffeneSendungLinkInsertionRequested(item);
	}

	private IEnumerable<OffeneSendungViewModel> GetOffeneSendungenItems()
	{
		// A missing key, or a key for a customer that does not exist, gives an empty list, so the
		// template selector shows its no-items template.
		if (_kundeKey == null || !_kundeKey.IsExisting)
		{
			return new List<OffeneSendungViewModel>();
		}

		// The service is asked for 5 shipments and their order is then reversed; if it returns A,
		// B, C, the list shows C, B, A.
		var sendungenEnumerable = _offeneSendungenService.GetNewestShipmentsByKunde(_kundeKey, 5);
		return sendungenEnumerable.Reverse()
			.Select(
				x => new OffeneSendungViewModel(x.AuftragsNummer, x.LieferscheinNummer, x.Link,
					_itemSelectedCommand));
	}

	internal void RefreshData(KundeKey kundeKey)
	{
		_kundeKey = kundeKey;
		_itemsDatasource.RefreshData();
		ViewModel.RaiseDataSourceChangedEvent();
	}
}
