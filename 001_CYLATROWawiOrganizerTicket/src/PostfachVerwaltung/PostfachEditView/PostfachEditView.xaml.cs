/*
 * Code-behind for the WPF user control marked through IViewFor as the view of
 * PostfachEditViewModel; it only loads its XAML layout.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    public partial class PostfachEditView : UserControl, IViewFor<PostfachEditViewModel>
    {
        #region Constructor

        public PostfachEditView()
        {
            InitializeComponent();
        }
        
        #endregion
    }
}
