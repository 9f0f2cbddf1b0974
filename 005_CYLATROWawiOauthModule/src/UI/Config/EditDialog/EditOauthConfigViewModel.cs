/*
 * Holds the editable fields of one OAuth configuration for the edit dialog, and each setter raises
 * change notification through SetField. A Validator using EditOauthConfigValidationRule is
 * attached at construction. The scope list is built from the ScopeId text box: AddScopeCmd appends
 * it, and DeleteScopeCmd removes the selected entry. Scope ids are compared case-insensitively, so
 * two entries differing only in case cannot coexist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

internal class EditOauthConfigViewModel : DeprecatedViewModelBase
{
	/// <summary>
	/// The null! initialisers only silence nullable warnings, so these fields stay null until their
	/// setter runs.
	/// </summary>
	private string _id = null!;
	private string _tokenEndpoint = null!;
	private string _authorizeEndpoint = null!;
	private string _clientId = null!;
	private string _clientSecret = null!;
	private string _callbackurl = null!;
	private OAuthFlow _flow;
	private ScopeViewModel? _selectedScope;
	private string _scopeId = null!;
	private string _serviceName = null!;

	internal EditOauthConfigViewModel()
	{
		Validator = new Validator(new EditOauthConfigValidationRule());
		// Add is enabled only for non-whitespace text that matches no listed scope ignoring case.
		// For example, with "read" listed, typing "READ" keeps the command disabled.
		AddScopeCmd = new DelegateCommand(AddScope, () => !string.IsNullOrWhiteSpace(ScopeId) && !HasScope(ScopeId));
		DeleteScopeCmd = new DelegateCommand(DeleteScope, () => SelectedScope != null);
	}

	public ObservableCollection<ScopeViewModel> Scopes { get; } = new();

	public ICommand AddScopeCmd { get; }

	public ICommand DeleteScopeCmd { get; }

	/// <summary>
	/// Defaults to true, so Id stays non-editable unless a caller sets this to false.
	/// </summary>
	private bool _idIsReadonly = true;

	public bool IdIsReadonly
	{
		get => _idIsReadonly;
		set => SetField(ref _idIsReadonly, value);
	}

	public string Id
	{
		get => _id;
		set => SetField(ref _id, value);
	}

	public string ServiceName
	{
		get => _serviceName;
		set => SetField(ref _serviceName, value);
	}

	public OAuthFlow Flow
	{
		get => _flow;
		set => SetField(ref _flow, value);
	}

	/// <summary>
	/// Lists every OAuthFlow value in the order of its underlying numeric value.
	/// </summary>
	public IEnumerable<OAuthFlow> AvailableFlows => Enum.GetValues(typeof(OAuthFlow)).Cast<OAuthFlow>();

	public string TokenEndpoint
	{
		get => _tokenEndpoint;
		set => SetField(ref _tokenEndpoint, value);
	}

	public string AuthorizeEndpoint
	{
		get => _authorizeEndpoint;
		set => SetField(ref _authorizeEndpoint, value);
	}

	public string ClientId
	{
		get => _clientId;
		set => SetField(ref _clientId, value);
	}

	public string ClientSecret
	{
		get => _clientSecret;
		set => SetField(ref _clientSecret, value);
	}

	public string CallbackUrl
	{
		get => _callbackurl;
		set => SetField(ref _callbackurl, value);
	}

	public string ScopeId
	{
		get => _scopeId;
		set => SetField(ref _scopeId, value);
	}

	public ScopeViewModel? SelectedScope
	{
		get => _selectedScope;
		set => SetField(ref _selectedScope, value);
	}

	private void AddScope()
	{
		var scopeId = ScopeId;
		// The duplicate check is repeated here because AddScope can also run without CanExecute
		// being consulted first.
		if (HasScope(scopeId))
		{
			return;
		}

		// The text is stored as typed, without trimming, so " read" and "read" count as different
		// scopes.
		ScopeViewModel viewModel = new(scopeId);
		Scopes.Add(viewModel);
		// Clearing the text makes the AddScopeCmd predicate false until new text is entered.
		ScopeId = string.Empty;
	}

	private void DeleteScope()
	{
		ScopeViewModel? scope = SelectedScope;
		if (scope != null)
		{
			Scopes.Remove(scope);
		}
	}

	private bool HasScope(string id) => Scopes.Any(x => string.Compare(x.Id, id, StringComparison.OrdinalIgnoreCase) == 0);
}
