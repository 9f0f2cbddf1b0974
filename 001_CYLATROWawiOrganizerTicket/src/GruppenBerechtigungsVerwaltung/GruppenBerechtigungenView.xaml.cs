/*
 * Code-behind of the visibility view; its constructor only loads the XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung;

public partial class GruppenBerechtigungenView : UserControl, IViewFor<GruppenBerechtigungenViewModel>
{
    public GruppenBerechtigungenView()
    {
        InitializeComponent();
    }
}
