/*
 * Extension method that turns a TicketOauthProvider value into the provider name shown to users.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Oauth;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    public static class OauthProviderDisplayStringHelper
    {
        public static string GetDisplayString(this TicketOauthProvider provider)
        {
            switch (provider)
            {
                case TicketOauthProvider.Microsoft:
                    return "Microsoft Office 365";
                case TicketOauthProvider.Google:
                    return "Gmail";
                // Any value without a case, such as an integer cast to the enum, throws
                // ArgumentOutOfRangeException carrying that value, so each new provider needs its
                // own case.
                default:
                    throw new ArgumentOutOfRangeException(nameof(provider), provider, null);
            }
        }
    }
}
