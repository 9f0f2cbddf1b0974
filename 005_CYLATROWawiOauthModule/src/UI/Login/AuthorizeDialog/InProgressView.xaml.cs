/*
 * Code-behind for the XAML view bound to InProgressViewModel; it only loads its markup.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

public partial class InProgressView : IViewFor<InProgressViewModel>
{
    public InProgressView()
    {
        InitializeComponent();
    }
}
