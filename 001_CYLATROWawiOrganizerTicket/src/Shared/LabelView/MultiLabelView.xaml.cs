/*
 * WPF code-behind for the label list view; its constructor only loads its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView
{
    using CYLATRO.Wawi.Contracts.Mvcvm.View;
    using System.Windows.Controls;

    public partial class MultiLabelView : UserControl, IViewFor<MultiLabelViewModel>
    {
        public MultiLabelView()
        {
            InitializeComponent();
        }
    }
}
