using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

/// <summary>
/// Ansicht der vertrauenswürdigen Absender
/// </summary>
public partial class VertrauenswuerdigeAbsenderView : UserControl, IViewFor<VertrauenswuerdigeAbsenderViewModel>
{
    /// <summary>
    /// Konstruktor
    /// </summary>
    public VertrauenswuerdigeAbsenderView()
    {
        // The layout is defined in XAML. IViewFor binds this view to
        // VertrauenswuerdigeAbsenderViewModel.
        InitializeComponent();
    }
}
