/*
 * WPF code-behind for a single label; its constructor only loads its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView
{
    using CYLATRO.Wawi.Contracts.Mvcvm.View;
    using System.Windows.Controls;

    public partial class LabelView : UserControl, IViewFor<LabelViewModel>
    {
        public LabelView()
        {
            InitializeComponent();
        }
    }
}
