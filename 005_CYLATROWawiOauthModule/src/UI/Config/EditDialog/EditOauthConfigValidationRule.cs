/*
 * Returns an error message for one view model property, or an empty string when it passes. Id,
 * ServiceName and ClientId must be non-empty, and the three URL fields must parse as absolute
 * URIs. Any other property name, such as Flow or ClientSecret, always passes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Oauth.Module.Properties;

namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

internal class EditOauthConfigValidationRule : ValidationRuleBase<EditOauthConfigViewModel>
{
    public override string ValidateProperty(EditOauthConfigViewModel vm, string propertyName) =>
        propertyName switch
        {
            nameof(vm.Id) => ValidateNotEmpty(vm.Id),
            nameof(vm.ServiceName) => ValidateNotEmpty(vm.ServiceName),
            nameof(vm.AuthorizeEndpoint) => ValidateUrl(vm.AuthorizeEndpoint),
            nameof(vm.TokenEndpoint) => ValidateUrl(vm.TokenEndpoint),
            nameof(vm.ClientId) => ValidateNotEmpty(vm.ClientId),
            nameof(vm.CallbackUrl) => ValidateUrl(vm.CallbackUrl),
            _ => string.Empty
        };

    private string ValidateNotEmpty(string value) =>
        string.IsNullOrEmpty(value)
            ? Resources.UI_Validation_NotEmpty
            : string.Empty;

    /// <summary>
    /// Only absolute URIs pass: a relative path like "/callback", an empty value or null all yield
    /// the must-be-URL message.
    /// </summary>
    private string ValidateUrl(string value) =>
        Uri.TryCreate(value, UriKind.Absolute, out _)
            ? string.Empty
            : Resources.UI_Validation_MustBeUrl;
}
