/*
 * Builds the flat list of checkable group view models for the group tree, optionally starting with
 * one for the default group. Unless forceShowAll is set, it then keeps only the entries whose
 * AnyChildVisible check against the whole list passes.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    internal static class CheckableGruppeViewModelFactory
    {
        internal static IList<CheckableGruppeViewModel> GetViewModels(IList<GruppeModel> allGruppen, bool includeRoot, bool forceShowAll)
        {
            var gruppen = new List<CheckableGruppeViewModel>();

            if (includeRoot)
            {
                gruppen.Add(new CheckableGruppeViewModel(GruppeModel.GetDefaultGruppe()));
            }

            gruppen.AddRange(allGruppen.Select(GetViewModel));

            if (!forceShowAll)
            {
                // AnyChildVisible sees the full unfiltered list, because gruppen is reassigned
                // only after ToList has finished the filtering.
                gruppen = gruppen.Where(gruppe => gruppe.AnyChildVisible(gruppen)).ToList();
            }

            return gruppen;
        }

        internal static CheckableGruppeViewModel GetViewModel(GruppeModel gruppe)
        {
            return new CheckableGruppeViewModel(gruppe);
        }
    }
}
