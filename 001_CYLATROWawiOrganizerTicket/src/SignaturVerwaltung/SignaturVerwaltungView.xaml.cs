/*
 * Code-behind of the signature view: it loads its XAML and declares itself the view for
 * SignaturVerwaltungViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;

public partial class SignaturVerwaltungView : UserControl, IViewFor<SignaturVerwaltungViewModel>
{
    public SignaturVerwaltungView()
    {
        InitializeComponent();
    }
}
