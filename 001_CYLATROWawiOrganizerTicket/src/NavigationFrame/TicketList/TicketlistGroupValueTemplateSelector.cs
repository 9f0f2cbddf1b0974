/*
 * Picks a DataTemplate for a grid group row by the column the grid is grouped on, returning one of
 * four settable templates, or null for any other item or column.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
	public class TicketlistGroupValueTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is GridGroupValueData groupValueData)
			{
				// The match is on the column's FieldName, so these strings must equal the bound
				// field names exactly; a renamed field falls through to null.
				switch (groupValueData.Column.FieldName)
				{
					case "Title":
						return TitleTemplate;
					case "TargetDate":
						return TargetDateTemplate;
					case "TicketStatus":
						return StatusTemplate;
					case "TicketPriority":
						return PriorityTemplate;
				}
			}

			return null;
		}

		/// <summary>
		/// An unset template property also yields null for its column.
		/// </summary>
		public DataTemplate TitleTemplate { get; set; }
		public DataTemplate TargetDateTemplate { get; set; }
		public DataTemplate StatusTemplate { get; set; }
		public DataTemplate PriorityTemplate { get; set; }
	}
}
