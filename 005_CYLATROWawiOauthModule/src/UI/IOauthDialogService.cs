/*
 * Declares dialogs for creating or editing an OAuth configuration and authorizing with one under a
 * timeout.
 */
using System;
using CYLATRO.Wawi.Oauth.Contracts;

namespace CYLATRO.Wawi.Oauth.Module.UI
{
    public interface IOauthDialogService
    {
        IOauthConfig NewConfig();

        IOauthConfig EditConfig(IOauthConfig config);

        IOauthAuthorization Authorize(IOauthConfig config, TimeSpan timeout);
    }
}
