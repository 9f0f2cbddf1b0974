/*
 * View model for the shipment selection button. It exposes the shipment data source for binding
 * and an event that behaviors subscribe to. The controller raises the event when an item is picked
 * and raises a DataSource property change after each refresh.
 */
using System;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class OffeneSendungenSelectionButtonViewModel : DeprecatedViewModelBase
{
	internal OffeneSendungenSelectionButtonViewModel(
		ObservableDataSource<OffeneSendungViewModel> itemsDatasource)
	{
		DataSource = itemsDatasource;
	}

	public ObservableDataSource<OffeneSendungViewModel> DataSource { get; }

	internal event EventHandler<OffeneSendungViewModel> ShippedLinkInsertionRequested;

	protected internal virtual void RaiseOffeneSendungLinkInsertionRequested(OffeneSendungViewModel item)
	{
		ShippedLinkInsertionRequested?.Invoke(this, item);
	}

	internal void RaiseDataSourceChangedEvent()
	{
		RaisePropertyChanged(nameof(DataSource));
	}
}
