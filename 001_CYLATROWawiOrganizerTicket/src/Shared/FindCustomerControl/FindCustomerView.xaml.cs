/*
 * WPF code-behind for the customer field view; its constructor only loads its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    using System.Windows.Controls;
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    public partial class FindCustomerView : UserControl, IViewFor<FindCustomerViewModel>
    {
        public FindCustomerView()
        {
            InitializeComponent();
        }
    }
}
