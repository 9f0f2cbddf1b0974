/*
 * Empty view model that serves only as the timeout view's type.
 */
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal class TimeoutViewModel : DeprecatedViewModelBase;
