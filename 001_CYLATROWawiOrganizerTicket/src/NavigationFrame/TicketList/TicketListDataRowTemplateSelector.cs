using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
	/// <inheritdoc />
	/// <summary>
	/// Der TicketListDataRowTemplateSelector wählt das zu verwendende DataTemplate abhängig vom Gelesen-Status der Ticketliste aus.
	/// </summary>
	public class TicketListDataRowTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SeenDataTemplate { get; set; }

		public DataTemplate UnseenDataTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			//Grid wählt die DataTemplate unterscheiden der Styles "DataRowTemplateTheme" und "FocusedRowTemplateTheme", aus. Weitere Infos hier: https://docs.devexpress.com/WPF/DevExpress.Xpf.Grid.GridControl.DataRowTemplateSelector
			var rowData = item as RowData;
			// The grid passes its RowData wrapper rather than the entity, so the ticket is
			// unwrapped from Row first.
			var entity = rowData?.Row as TicketlisteEntity;
			if (entity != null)
			{
				// Tickets with unseen changes get UnseenDataTemplate; all others get
				// SeenDataTemplate.
				return !entity.HasUnseenChangesBool ? SeenDataTemplate : UnseenDataTemplate;
			}

			// Items that are not ticket rows fall back to the default selection.
			return base.SelectTemplate(item, container);
		}
	}
}
