/*
 * Maps a collection of ticket group entities into a MultiGruppeViewModel for WPF binding, building
 * one GruppeViewModel per entity from its key, display name and colour code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList;
public class GruppeEntityToMultiGruppeViewModelConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		ObservableDataSource<GruppeViewModel> labelDataSource = new ObservableDataSource<GruppeViewModel>();
		// Null input, input that is not such a collection and empty collections all skip the
		// mapping, so the result is a view model over an empty data source rather than null.
		if (value is ICollection<TicketGruppenEntity>{ Count: >0 } labelEntitys)
		{
			labelDataSource.AddRange(labelEntitys.Select((TicketGruppenEntity labelEntity) => new GruppeViewModel(new CYLATRO.Data.Contracts.Keys.LabelKey(labelEntity.LabelKey), labelEntity.Displayname, new HexadecimalColor(labelEntity.ColorCode), labelEntity.Displayname)));
		}
		return new MultiGruppeViewModel(labelDataSource);
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Bindings that use this converter must be one-way.
		throw new NotSupportedException();
	}
}
