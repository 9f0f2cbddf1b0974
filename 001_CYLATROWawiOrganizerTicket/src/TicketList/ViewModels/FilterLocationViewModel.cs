/*
 * Maps each FilterLocation to a localized display string, and wraps one value in a view model
 * whose DisplayText is computed from it on each read.
 */
using System;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.ViewModels
{
	public static class FilterLocationExtensions
	{
		public static string GetDisplayString(this FilterLocation member)
		{
			switch (member)
			{
				case FilterLocation.Gruppe:
					return Properties.Resources.Ticketliste_Filter_Gruppen_AktuellesGruppe;
				case FilterLocation.GruppeMitUnterebenen:
					return Properties.Resources.Ticketliste_Filter_Gruppen_AktuellesUndKindGruppe;
				case FilterLocation.Gruppenbaum:
					return Properties.Resources.Ticketliste_Filter_Gruppen_AlleGruppe;
				default:
					// Any value other than the three cases, such as a cast integer, throws here,
					// so each new enum member needs a case.
					throw new ArgumentOutOfRangeException(nameof(member), member, null);
			}
		}
	}

	public sealed class FilterLocationViewModel : WawiViewModelBase
	{
		internal FilterLocationViewModel(FilterLocation member)
		{
			EnumMember = member;
		}

		public FilterLocation EnumMember { get; }
		public string DisplayText => EnumMember.GetDisplayString();
	}
}
