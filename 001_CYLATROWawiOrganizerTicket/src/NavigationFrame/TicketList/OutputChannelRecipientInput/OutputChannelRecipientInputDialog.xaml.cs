/*
 * Code-behind whose constructor only loads its XAML layout through InitializeComponent. It
 * declares itself the view for OutputChannelRecipientInputViewModel.
 */
using System.Windows.Controls;

using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public sealed partial class OutputChannelRecipientInputDialog : UserControl, IViewFor<OutputChannelRecipientInputViewModel>
    {
        public OutputChannelRecipientInputDialog()
        {
            InitializeComponent();
        }
    }
}
