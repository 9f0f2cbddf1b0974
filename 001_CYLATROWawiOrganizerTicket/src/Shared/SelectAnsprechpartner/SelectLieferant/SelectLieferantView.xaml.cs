/*
 * Code-behind for the supplier tab view. The constructor loads its XAML, and IViewFor pairs it
 * with SelectLieferantViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

/// <summary>
/// Interaction logic for SelectLieferantView.xaml
/// </summary>
public partial class SelectLieferantView : UserControl, IViewFor<SelectLieferantViewModel>
{
    public SelectLieferantView()
    {
        InitializeComponent();
    }
}
