/*
 * Code-behind for the timeout view; it only loads the XAML and declares its view model type.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

/// <summary>
///     Interaktionslogik für TimeoutView.xaml
/// </summary>
public partial class TimeoutView : UserControl, IViewFor<TimeoutViewModel>
{
    public TimeoutView() => InitializeComponent();
}
