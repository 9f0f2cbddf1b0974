/*
 * Wraps a single GruppeModel that is set once in the constructor and can only be read afterwards.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

internal sealed class NewGruppeAddedInUnreachableView
{
    public NewGruppeAddedInUnreachableView(GruppeModel label) => Gruppe = label;

    public GruppeModel Gruppe { get; }
}
