/*
 * Holds the child view models for the single- and multiple-ticket panels, plus three visibility
 * values that the controller sets so one panel shows at a time. Each setter routes through the
 * base class's SetField.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System.Windows;
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView;

	public class TicketConversationsViewModel : WawiViewModelBase
	{
		/// <summary>
		/// Without an initializer this takes Visibility's default, Visible, while the other two
		/// start Collapsed. The no-ticket panel therefore shows first, which matches the empty
		/// initial selection.
		/// </summary>
		private Visibility _noTicketSelectedVisibility;
		private Visibility _singleTicketSelectedVisibility = Visibility.Collapsed;
		private Visibility _multipleTicketsSelectedVisibility = Visibility.Collapsed;

		internal TicketConversationsViewModel(
			SingleTicketSelectedViewModel singleTicketSelectedViewModel,
			MultipleTicketsSelectedViewModel multipleTicketsSelectedViewModel)
		{
			this.SingleTicketSelectedViewModel = singleTicketSelectedViewModel;
			this.MultipleTicketsSelectedViewModel = multipleTicketsSelectedViewModel;
		}

		public SingleTicketSelectedViewModel SingleTicketSelectedViewModel { get; }

		public MultipleTicketsSelectedViewModel MultipleTicketsSelectedViewModel { get; }

		public Visibility NoTicketSelectedVisibility
		{
			get { return this._noTicketSelectedVisibility; }
			set
			{
				this.SetField(ref this._noTicketSelectedVisibility, value);
			}
		}

		public Visibility SingleTicketSelectedVisibility
		{
			get { return this._singleTicketSelectedVisibility; }
			set
			{
				this.SetField(ref this._singleTicketSelectedVisibility, value);
			}
		}

		public Visibility MultipleTicketsSelectedVisibility
		{
			get { return this._multipleTicketsSelectedVisibility; }
			set
			{
				this.SetField(ref this._multipleTicketsSelectedVisibility, value);
			}
		}
	}
}
