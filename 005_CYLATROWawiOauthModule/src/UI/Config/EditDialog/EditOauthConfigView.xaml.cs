/*
 * Code-behind for the edit dialog's view; the constructor only loads the XAML, and IViewFor binds
 * this view to its view model type.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

/// <summary>
///     Interaktionslogik für EditOauthConfigView.xaml
/// </summary>
public partial class EditOauthConfigView : UserControl, IViewFor<EditOauthConfigViewModel>
{
    public EditOauthConfigView() => InitializeComponent();
}
