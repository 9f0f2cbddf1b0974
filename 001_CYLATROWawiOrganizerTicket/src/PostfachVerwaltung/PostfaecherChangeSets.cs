/*
 * Carries the incoming and outgoing mailbox models together as one result, which the main
 * controller builds and the save and close paths read. The given collections are kept as handed
 * in, with no checks.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

internal class PostfaecherChangeSets
{
    internal PostfaecherChangeSets(ICollection<EmailEingangskanalModel> eingangspostfaecher, ICollection<EmailAusgangskanalModel> ausgangspostfaecher)
    {
        Eingangspostfaecher = eingangspostfaecher;
        Ausgangspostfaecher = ausgangspostfaecher;
    }

    internal ICollection<EmailEingangskanalModel> Eingangspostfaecher { get; }

    internal ICollection<EmailAusgangskanalModel> Ausgangspostfaecher { get; }
}
