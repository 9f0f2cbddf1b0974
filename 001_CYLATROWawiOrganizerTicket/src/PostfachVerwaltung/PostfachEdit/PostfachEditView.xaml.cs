/*
 * Code-behind for the view that IViewFor pairs with PostfachEditViewModel; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public partial class PostfachEditView : UserControl, IViewFor<PostfachEditViewModel>
{
    public PostfachEditView()
    {
        InitializeComponent();
    }
}
