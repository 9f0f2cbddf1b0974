/*
 * Code-behind for the view of the multi-ticket answer dialog. It only loads its XAML through
 * InitializeComponent, and IViewFor declares which view model type it displays.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    /// <summary>
    /// Interaktionslogik für RespondToMultipleTicketsView.xaml
    /// </summary>
    public partial class RespondToMultipleTicketsView : UserControl, IViewFor<RespondToMultipleTicketsViewModel>
    {
        public RespondToMultipleTicketsView()
        {
            InitializeComponent();
        }
    }
}
