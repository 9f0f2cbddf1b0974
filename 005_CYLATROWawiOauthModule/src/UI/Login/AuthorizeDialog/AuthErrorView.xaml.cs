/*
 * Code-behind for the XAML view bound to AuthErrorViewModel; it only loads its markup.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

public partial class AuthErrorView : IViewFor<AuthErrorViewModel>
{
    public AuthErrorView()
    {
        InitializeComponent();
    }
}
