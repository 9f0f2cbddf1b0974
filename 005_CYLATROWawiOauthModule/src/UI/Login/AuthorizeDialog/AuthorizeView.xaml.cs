/*
 * Code-behind for the XAML view bound to AuthorizeViewModel; it only loads its markup.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

public partial class AuthorizeView : IViewFor<AuthorizeViewModel>
{
    public AuthorizeView()
    {
        InitializeComponent();
    }
}
