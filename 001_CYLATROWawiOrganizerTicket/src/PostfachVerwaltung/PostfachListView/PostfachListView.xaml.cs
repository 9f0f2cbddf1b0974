/*
 * Code-behind that loads its XAML and is registered as the view for PostfachListViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListView
{
    public partial class PostfachListView : UserControl, IViewFor<PostfachListViewModel>
    {
        public PostfachListView()
        {
            InitializeComponent();
        }
    }
}
