/*
 * WPF code-behind for the customer picker view; its constructor only loads the XAML through
 * InitializeComponent.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using CYLATRO.Wawi.Contracts.Mvcvm.View;
    using System.Windows.Controls;

    public partial class AttachCustomerInformationToTicketView : UserControl, IViewFor<AttachCustomerInformationToTicketViewViewModel>
    {
        public AttachCustomerInformationToTicketView()
        {
            InitializeComponent();
        }
    }
}
