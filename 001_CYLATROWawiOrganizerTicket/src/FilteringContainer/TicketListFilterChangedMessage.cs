/*
 * Tells the ticket list that its filter changed, either to a set of groups or to a set of custom
 * filters, with a flag saying which of the two applies.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
  [SuppressMessage("ReSharper", "UnusedType.Global")]
  internal sealed class TicketListFilterChangedMessage
  {
    public TicketListFilterChangedMessage(IList<GruppeModel> labelModelList)
      : this(labelModelList, null)
    {
    }

    public TicketListFilterChangedMessage(IList<FilterModel> labelModelList)
      : this(null, labelModelList)
    {
    }

    private TicketListFilterChangedMessage(IList<GruppeModel> labelModelList, IList<FilterModel> filterModelList)
    {
      SelectedGruppen = labelModelList;
      // The flag depends only on the filter list. The group constructor passes null filters and so
      // yields true. A non-null filter list yields false and leaves SelectedGruppen null. A null
      // list given to the filter constructor also yields true.
      IsGruppeSelectionRequested = filterModelList == null;
      SelectedFilter = filterModelList;
    }

    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public bool IsGruppeSelectionRequested { get; }

    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public IList<GruppeModel> SelectedGruppen { get; }

    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public IList<FilterModel> SelectedFilter { get; }
  }
}
