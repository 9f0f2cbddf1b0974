/*
 * Extension method mapping a mailbox type, incoming or outgoing, to its localized resource label;
 * any other value throws ArgumentOutOfRangeException naming only the parameter.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

public static class PostfachTypDisplayStringMapper
{
    public static string GetDisplayString(this PostfachTyp postfachTyp)
    {
        return postfachTyp switch
        {
            PostfachTyp.Ausgangspostfach => Resources.PostfachTyp_Ausgangspostfach,
            PostfachTyp.Eingangspostfach => Resources.PostfachTyp_Eingangspostfach,
            _ => throw new ArgumentOutOfRangeException(nameof(postfachTyp))
        };
    }
}
