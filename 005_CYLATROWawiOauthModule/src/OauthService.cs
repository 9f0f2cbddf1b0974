/*
 * Handles OAuth authorization and token access. Interactive login picks a browser user agent from
 * the dependency resolver and hands it to the login service. Token lookups read the token
 * repository and call the provider to refresh a token only when its remaining lifetime is below
 * the requested minimum. A refresh holds a per-token repository lock, re-reads the token inside
 * it, and writes outside any ambient transaction. A revoked or expired refresh token marks the
 * stored token invalid before rethrowing. The synchronous and asynchronous refresh paths mirror
 * each other step for step.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;
using CYLATRO.Wawi.Oauth.Module.UI;
using Easy.MessageHub;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Oauth.Module.Model.Login;
using CYLATRO.Wawi.Oauth.Module.Model.Token;

namespace CYLATRO.Wawi.Oauth.Module;

internal class OauthService : IOAuthService
{
	private readonly WawiOauthConfigRepo _configRepo;

	private readonly IOAuthTokenRepo _tokenRepo;

	private readonly IOauthLoginService _loginService;

	private readonly IMessageHub _messageHub;

	public OauthService(WawiOauthConfigRepo configRepo, IOAuthTokenRepo tokenRepo, IOauthLoginService loginService, IMessageHub messageHub, IConfigurationRoot configurationRoot)
	{
		_configRepo = configRepo;
		_tokenRepo = tokenRepo;
		_loginService = loginService;
		_messageHub = messageHub;
		// Hands the configuration root to the config repo, which every config lookup in this class
		// goes through.
		_configRepo.Configuration = configurationRoot;
	}

	public IOAuthAuthorization PerformUserAuthorization(IOAuthConfig config, TimeSpan timeout, bool useInternalBrowser = false)
	{
		// Blocks on the asynchronous path through RunSync, and no cancellation token can be
		// passed.
		return PerformUserAuthorizationAsync(config, timeout, useInternalBrowser).RunSync();
	}

	public IOAuthAuthorization PerformUserAuthorization(string configId, TimeSpan timeout, bool useInternalBrowser = false)
	{
		IOAuthConfig config = _configRepo.GetById(configId);
		return PerformUserAuthorization(config, timeout, useInternalBrowser);
	}

	public IOAuthAuthorization PerformUserAuthorization(OAuthConfigId configId, TimeSpan timeout, bool useInternalBrowser = false)
	{
		return PerformUserAuthorization(configId.Value, timeout, useInternalBrowser);
	}

	public Task<IOAuthAuthorization> PerformUserAuthorizationAsync(OAuthConfigId configId, TimeSpan timeout, bool useInternalBrowser = false, CancellationToken cancellationToken = default(CancellationToken))
	{
		IOAuthConfig config = _configRepo.GetById(configId.Value);
		return PerformUserAuthorizationAsync(config, timeout, useInternalBrowser, cancellationToken);
	}

	private Task<IOAuthAuthorization> PerformUserAuthorizationAsync(IOAuthConfig config, TimeSpan timeout, bool useInternalBrowser, CancellationToken cancellationToken = default(CancellationToken))
	{
		// A user agent is resolved only in UI mode; otherwise authorization cannot run. The agent
		// shows the login page and hands back the redirect; the login service checks it and
		// exchanges the code.
		IDependencyResolver resolver = this.GetDependencyResolver();
		IAuthorizationUserAgent userAgent = null;
		// There is no fallback between agent kinds: if the requested kind is not registered, the
		// other is not tried, userAgent stays null and the exception below is thrown.
		if (useInternalBrowser && resolver.TryGetInstance(out IInternalBrowserAuthorizationUserAgent internalBrowser))
		{
			userAgent = internalBrowser;
		}
		else if (!useInternalBrowser && resolver.TryGetInstance(out ISystemBrowserAuthorizationUserAgent systemBrowser))
		{
			userAgent = systemBrowser;
		}
		if (userAgent == null)
		{
			throw new NotSupportedException("Not in UI Mode");
		}
		return _loginService.LoginAsync(config, userAgent, timeout, cancellationToken);
	}

	public async Task<IOAuthToken?> GetValidTokenAsync(OAuthTokenKey key, TimeSpan minimumValidTime, CancellationToken cancellationToken = default(CancellationToken))
	{
		// With no stored token the result is null; otherwise the refresh path may still return the
		// stored token unchanged.
		IOAuthToken token = _tokenRepo.GetById(key);
		if (token == null)
		{
			return null;
		}
		return await RefreshTokenAsync(token, minimumValidTime, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
	}

	public IOAuthToken? GetValidTokenSync(OAuthTokenKey key, TimeSpan minimumValidTime)
	{
		IOAuthToken token = _tokenRepo.GetById(key);
		if (token == null)
		{
			return null;
		}
		return RefreshTokenSync(token, minimumValidTime);
	}

	public async Task<IOAuthToken?> GetSingleConfigurationTokenAsync(string oauthConfigName, TimeSpan minimumValidTime, CancellationToken cancellationToken = default(CancellationToken))
	{
		// The query is materialized once so it is only enumerated once. Zero tokens yields null,
		// two or more throw NonUniqueTokenException, so only a configuration with exactly one
		// token reaches the refresh.
		List<IOAuthToken> tokens = _tokenRepo.GetByConfiguration(oauthConfigName).ToList();
		if (!tokens.Any())
		{
			return null;
		}
		if (tokens.Count > 1)
		{
			throw new NonUniqueTokenException(oauthConfigName);
		}
		IOAuthToken token = tokens.FirstOrDefault();
		return await RefreshTokenAsync(token, minimumValidTime, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<IOAuthToken?> RefreshTokenAsync(OAuthTokenKey key, CancellationToken cancellationToken = default(CancellationToken))
	{
		IOAuthToken token = _tokenRepo.GetById(key);
		if (token == null)
		{
			return null;
		}
		// A fixed two-minute minimum applies. With 5 minutes left the stored token comes back
		// untouched; with 90 seconds left it is refreshed.
		return await RefreshTokenAsync(token, TimeSpan.FromMinutes(2.0), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
	}

	private async Task<IOAuthToken> RefreshTokenAsync(IOAuthToken token, TimeSpan minimumValidTime, CancellationToken cancellationToken = default(CancellationToken))
	{
		// This checks the caller's copy before locking, so an already invalidated token fails
		// without taking the lock.
		if (token.Invalid)
		{
			throw new InvalidTokenException(token.Key);
		}
		// The lock is per token key with a 30-second timeout, so concurrent callers for the same
		// key refresh one after another rather than together.
		using (_tokenRepo.LockToken(token.Key, TimeSpan.FromSeconds(30.0)))
		{
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// The token is re-read under the lock so that a refresh finished by an earlier
				// lock holder is seen. The Suppress scope keeps the read out of the caller's
				// ambient transaction.
				token = _tokenRepo.GetById(token.Key);
			}
			// With minimumValidTime of 2 minutes, 3 minutes left returns the token. With 1 minute
			// left, or an already expired token whose difference is negative, the code falls
			// through to a refresh.
			if (token.ValidUntil - DateTime.UtcNow >= minimumValidTime)
			{
				return token;
			}
			IOAuthConfig config = _configRepo.GetById(token.ConfigId);
			try
			{
				IOAuthAuthorization auth = await _loginService.RefreshAsync(config, token).ConfigureAwait(continueOnCapturedContext: false);
				// The key and config id are kept and the invalid flag is cleared, so the stored
				// entry is replaced by the new authorization.
				OauthToken updatedToken = new OauthToken(isEncrypted: false, token.Key, token.ConfigId, auth, invalid: false);
				// Suppress makes the update independent of the caller's transaction, so a rollback
				// there does not discard the refreshed token.
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					_tokenRepo.Update(updatedToken);
				}
				return updatedToken;
			}
			catch (RefreshTokenRevokedException)
			{
				// Invalidation and the revocation message both happen before the exception is
				// rethrown; subscribers receive only the config id.
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					_tokenRepo.InvalidateToken(token.Key, OAuthTokenInvalidationReason.RefreshTokenRevoked);
					_messageHub.Publish(new OAuthRefreshTokenRevokedMessage(token.ConfigId));
				}
				throw;
			}
			catch (InvalidRefreshTokenException)
			{
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					// An expired refresh token is recorded with its own reason, and unlike
					// revocation no message is published.
					_tokenRepo.InvalidateToken(token.Key, OAuthTokenInvalidationReason.RefreshTokenExpired);
				}
				throw;
			}
		}
	}

	private IOAuthToken RefreshTokenSync(IOAuthToken token, TimeSpan minimumValidTime)
	{
		// The local function captures the token variable, so after the re-read below it judges the
		// fresh value, not the argument.
		bool IsTokenStillValid()
		{
			return token.ValidUntil - DateTime.UtcNow >= minimumValidTime;
		}
		if (token.Invalid)
		{
			throw new InvalidTokenException(token.Key);
		}
		using (_tokenRepo.LockToken(token.Key, TimeSpan.FromSeconds(30.0)))
		{
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				token = _tokenRepo.GetById(token.Key);
			}
			if (IsTokenStillValid())
			{
				return token;
			}
			IOAuthConfig config = _configRepo.GetById(token.ConfigId);
			try
			{
				// The provider call blocks while the per-token lock is held.
				IOAuthAuthorization auth = _loginService.RefreshSync(config, token);
				OauthToken updatedToken = new OauthToken(isEncrypted: false, token.Key, token.ConfigId, auth, invalid: false);
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					_tokenRepo.Update(updatedToken);
				}
				return updatedToken;
			}
			catch (RefreshTokenRevokedException)
			{
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					_tokenRepo.InvalidateToken(token.Key, OAuthTokenInvalidationReason.RefreshTokenRevoked);
					_messageHub.Publish(new OAuthRefreshTokenRevokedMessage(token.ConfigId));
				}
				throw;
			}
			catch (InvalidRefreshTokenException)
			{
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
				{
					_tokenRepo.InvalidateToken(token.Key, OAuthTokenInvalidationReason.RefreshTokenExpired);
				}
				throw;
			}
		}
	}

	public Task<OAuthTokenStatus[]> GetTokenStatusAsync(CancellationToken cancellationToken = default(CancellationToken))
	{
		// The repository is queried synchronously and wrapped in a completed task; the
		// cancellation token is not used.
		return Task.FromResult(_tokenRepo.GetTokenStatus());
	}
}
