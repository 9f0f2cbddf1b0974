/*
 * Carries the groups chosen in the group tree to the message's receiver, storing the passed list
 * reference as is.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
  [SuppressMessage("ReSharper", "UnusedType.Global")]
  [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
  internal sealed class GruppeSelectionChangedMessage
  {
    public GruppeSelectionChangedMessage(List<GruppeModel> selectedGruppes)
    {
      SelectedGruppen = selectedGruppes;
    }

    public List<GruppeModel> SelectedGruppen { get; }
  }
}
