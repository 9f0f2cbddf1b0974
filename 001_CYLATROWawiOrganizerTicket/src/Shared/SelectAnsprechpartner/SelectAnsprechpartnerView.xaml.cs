using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>
/// This class represents the complete user interface of the selectAnsprechpartnerdialog controller.
/// </summary>
public partial class SelectAnsprechpartnerView : UserControl, IViewFor<SelectAnsprechpartnerViewModel>
{
    /// <summary>
    /// The layout and bindings come from the XAML; this class holds no logic.
    /// </summary>
    public SelectAnsprechpartnerView()
    {
        this.InitializeComponent();
    }
}
