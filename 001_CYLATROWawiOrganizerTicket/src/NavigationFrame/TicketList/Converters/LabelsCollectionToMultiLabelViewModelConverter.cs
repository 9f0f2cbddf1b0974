/*
 * Turns a ticket's label entities into a MultiLabelViewModel for binding. Each label's key,
 * display name and color code map onto one LabelViewModel.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Converters
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Data;
	using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
	using CYLATRO.Mvvm.DataSource;
	using CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView;

	public class LabelsCollectionToMultiLabelViewModelConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any value that is not an ICollection of TicketLabelsEntity, including null, is
			// treated as having no labels and yields an empty view model.
			var labels = value as ICollection<TicketLabelsEntity>;

			return new MultiLabelViewModel(
				new ObservableDataSource<LabelViewModel>(
					labels != null
						? labels.Select(
							x =>
									{
										return new LabelViewModel
											   {
												   Key = new CYLATRO.Data.Contracts.Keys.LabelKey(x.LabelKey),
												   Tooltip = x.Displayname,
												   BackgroundBrushString = x.ColorCode,
												   DisplayText = x.Displayname
											   };
									}).ToList()
						: new List<LabelViewModel>()));
		}

		/// <summary>
		/// Conversion is one-way only; binding a value back throws.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
