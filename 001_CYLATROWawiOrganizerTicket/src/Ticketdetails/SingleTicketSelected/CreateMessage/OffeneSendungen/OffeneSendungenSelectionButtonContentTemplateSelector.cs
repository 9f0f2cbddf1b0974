/*
 * Picks the content template for the shipment selection button. An empty shipment data source gets
 * NoExistingItemsDataTemplate and a non-empty one gets ExistingItemsDataTemplate; any other item
 * type throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class OffeneSendungenSelectionButtonContentTemplateSelector : DataTemplateSelector
{
	public DataTemplate ExistingItemsDataTemplate { get; set; }

	public DataTemplate NoExistingItemsDataTemplate { get; set; }

	public override DataTemplate SelectTemplate(object item, DependencyObject container)
	{
		if (!(item is ObservableDataSource<OffeneSendungViewModel> observableDataSource))
		{
			throw new NotSupportedException("parameter has invalid type");
		}

		return observableDataSource.IsEmpty() ? NoExistingItemsDataTemplate : ExistingItemsDataTemplate;
	}
}
