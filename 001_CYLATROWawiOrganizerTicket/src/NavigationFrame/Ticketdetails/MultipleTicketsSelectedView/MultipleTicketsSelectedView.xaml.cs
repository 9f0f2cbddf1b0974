/*
 * WPF code-behind for the multi-selection view, which declares through IViewFor that it displays a
 * MultipleTicketsSelectedViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    public partial class MultipleTicketsSelectedView : UserControl, IViewFor<MultipleTicketsSelectedViewModel>
    {
        public MultipleTicketsSelectedView()
        {
            InitializeComponent();
        }
    }
}
