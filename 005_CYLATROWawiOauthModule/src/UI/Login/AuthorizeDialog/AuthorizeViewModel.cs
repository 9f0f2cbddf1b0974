/*
 * Holds the one child view model the authorize dialog shows; AuthorizeController replaces it to
 * switch between browser, waiting, timeout and error views.
 */
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal class AuthorizeViewModel : DeprecatedViewModelBase
{
    private DeprecatedViewModelBase _childViewModel;

    internal AuthorizeViewModel() { }

    public DeprecatedViewModelBase ChildViewModel
    {
        get => this._childViewModel;
        set => this.SetField<DeprecatedViewModelBase>(ref this._childViewModel, value, nameof (ChildViewModel), false);
    }
}
