/*
 * Code-behind for the customer tab view. The constructor loads its XAML, and IViewFor pairs it
 * with SelectKundeViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

/// <summary>
/// Interaction logic for SelectKundeView.xaml
/// </summary>
public partial class SelectKundeView : UserControl, IViewFor<SelectKundeViewModel>
{
    public SelectKundeView()
    {
        InitializeComponent();
    }
}
