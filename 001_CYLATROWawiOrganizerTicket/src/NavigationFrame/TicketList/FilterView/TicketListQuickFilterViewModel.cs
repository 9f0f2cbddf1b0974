/*
 * Maps each quick-filter enum value to a localized title from the resources, and wraps a value
 * with its title in a view-model item so a list can show the title while keeping the enum value.
 */
using System;
using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public static class TicketListQuickFilterExtensions
    {
        /// <summary>
        /// Only the three listed members get a title; any other value, such as a cast integer,
        /// throws ArgumentOutOfRangeException carrying that value.
        /// </summary>
        public static string GetDisplayName(this TicketListQuickFilter filter)
        {
            switch (filter)
            {
                case TicketListQuickFilter.OhneBearbeiter:
                    return Resources.TicketListQuickFilter_Enum_OhneBearbeiter_Title;
                case TicketListQuickFilter.MitBearbeiter:
                    return Resources.TicketListQuickFilter_Enum_MitBearbeiter_Title;
                case TicketListQuickFilter.GeloesteAnzeigen:
                    return Resources.TicketListQuickFilter_Enum_GeloesteAnzeigen_Title;
                default:
                    throw new ArgumentOutOfRangeException(nameof(filter), filter, null);
            }
        }
    }

    public sealed class TicketListQuickFilterViewModel : WawiViewModelBase
    {
        internal TicketListQuickFilterViewModel(TicketListQuickFilter member)
        {
            EnumMember = member;
            // The title is looked up once here and stored, so an unmapped member fails at
            // construction.
            DisplayName = member.GetDisplayName();
        }

        public string DisplayName { get; }

        public TicketListQuickFilter EnumMember { get; }
    }
}
