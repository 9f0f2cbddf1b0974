/*
 * WPF code-behind that only loads its XAML and declares itself the view for
 * AnhangWhitelistViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist;

public partial class AnhangWhitelistView : UserControl, IViewFor<AnhangWhitelistViewModel>
{
    public AnhangWhitelistView()
    {
        InitializeComponent();
    }
}
