/*
 * Holds the editable form behind the OAuth config dialog: Init copies an existing IOAuthConfig
 * into the view model as text and scope items, the user edits it, and Commit turns the view model
 * back into a new OauthConfig stored in CurrentConfig. The dialog side checks IsValid before it
 * calls Commit. Call EnableIdEditing after construction when the Id should be writable.
 */
using System.Linq;
using System.Reactive.Disposables;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Oauth.Module.Model.Config;

namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

internal class EditOauthConfigController : WawiContentControllerBase<EditOauthConfigViewModel>
{
    /// <summary>
    /// Collects subscriptions tied to this controller's lifetime; they are released only on a
    /// disposing call, never from a finalizer.
    /// </summary>
    private readonly CompositeDisposable _disposer = [];

    public EditOauthConfigController() => ViewModel = new EditOauthConfigViewModel();

    /// <summary>
    /// Stays null until Commit succeeds, so callers read it only after the dialog has committed.
    /// </summary>
    public OauthConfig? CurrentConfig { get; private set; }

    /// <summary>
    /// Valid means the view model currently reports no error text, whether null or empty.
    /// </summary>
    internal bool IsValid() => string.IsNullOrEmpty(ViewModel.Error);

    protected override void OnInitialize()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) _disposer.Dispose();

        base.Dispose(disposing);
    }

    internal void Init(IOAuthConfig config)
    {
        var viewModel = ViewModel;
        viewModel.Id = config.Id;
        viewModel.ServiceName = config.ServiceName;
        viewModel.Flow = config.Flow;
        // A missing endpoint becomes null text, which the URL validation then reports as invalid.
        viewModel.AuthorizeEndpoint = config.AuthorizeEndpoint?.ToString();
        viewModel.TokenEndpoint = config.TokenEndpoint?.ToString();
        viewModel.ClientId = config.ClientId;
        viewModel.ClientSecret = config.ClientSecret;
        viewModel.CallbackUrl = config.CallbackUrl?.ToString();

        // The list is built first so that the same instances fill Scopes and SelectedScope; with
        // no scopes, SelectedScope becomes null.
        var scopes = config.Scopes.Select(x => new ScopeViewModel(x)).ToList();
        viewModel.Scopes.Clear();
        viewModel.Scopes.AddRange(scopes);

        viewModel.SelectedScope = scopes.FirstOrDefault();
    }

    internal void EnableIdEditing()
    {
        ViewModel.IdIsReadonly = false;
    }

    internal void Commit()
    {
        var viewModel = ViewModel;

        // new Uri throws on null, relative or malformed text, so Commit must run only after
        // IsValid passes. The secret entered here is plain text, so the config is not encrypted.
        var config = new OauthConfig(
            isEncrypted: false,
            viewModel.Id,
            viewModel.ServiceName,
            viewModel.Flow,
            new Uri(viewModel.AuthorizeEndpoint),
            new Uri(viewModel.TokenEndpoint),
            viewModel.ClientId,
            new Uri(viewModel.CallbackUrl),
            viewModel.ClientSecret,
            viewModel.Scopes.Select(x => x.Id).ToList()
        );
        CurrentConfig = config;
    }
}
