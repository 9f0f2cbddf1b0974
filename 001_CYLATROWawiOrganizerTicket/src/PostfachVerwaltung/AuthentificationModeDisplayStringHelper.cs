/*
 * Extension method mapping an authentication mode to a fixed display label; any value other than
 * the two handled ones throws ArgumentOutOfRangeException.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using CYLATRO.Mailing;

public static class AuthentificationModeDisplayStringHelper
{
    public static string GetDisplayString(this AuthentificationMode mode)
    {
        return mode switch
        {
            AuthentificationMode.EmailAndPassword => "Email und Passwort",
            AuthentificationMode.Oauth => "Oauth",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
        };
    }
}
