/*
 * Wraps one OAuth provider with its display label for selection lists; the label is computed once
 * in the constructor and not refreshed when Provider changes.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mailing.Oauth;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

public class OauthProviderViewModel : WawiViewModelBase
{
    public OauthProviderViewModel(MailerOauthProvider authentificationMode)
    {
        Provider = authentificationMode;
        DisplayName = authentificationMode.GetDisplayString();
    }

    public MailerOauthProvider Provider { get; set; }

    public string DisplayName { get; set; }
}
