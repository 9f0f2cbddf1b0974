/*
 * View model for the authorization step in progress, holding the service name and raising change
 * notification through SetField.
 */
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal class InProgressViewModel : DeprecatedViewModelBase
{
    private string _serviceName;

    internal InProgressViewModel(string serviceName) => ServiceName = serviceName;

    public string ServiceName
    {
        get => _serviceName;
        set => SetField(ref _serviceName, value);
    }
}
