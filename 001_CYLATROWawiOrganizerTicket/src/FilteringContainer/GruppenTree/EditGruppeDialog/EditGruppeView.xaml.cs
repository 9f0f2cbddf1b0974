/*
 * Code-behind for the group dialog's content view, tied to EditGruppeDialogViewModel through
 * IViewFor; it only loads its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog
{
    using System.Windows.Controls;
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    /// <summary>
    /// Interaktionslogik für EditGruppeView.xaml
    /// </summary>
    public partial class EditGruppeView : UserControl, IViewFor<EditGruppeDialogViewModel>
    {
        public EditGruppeView()
        {
            InitializeComponent();
        }
    }
}
