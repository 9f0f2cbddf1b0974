/*
 * Returns DefaultMessageDisplayTemplate for MessageDisplayViewModel items and leaves every other
 * item to the base DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	internal sealed class MessageDisplayTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is MessageDisplayViewModel)
				return DefaultMessageDisplayTemplate;
			else
				return base.SelectTemplate(item, container);
		}

		public DataTemplate DefaultMessageDisplayTemplate { get; set; }
	}
}
