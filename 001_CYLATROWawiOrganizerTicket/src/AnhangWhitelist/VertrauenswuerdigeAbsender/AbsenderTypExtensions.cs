/*
 * Maps each sender type to its localized display text from the resources.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender
{
	public static class AbsenderTypExtensions
	{
		public static string GetDisplayString(this AbsenderTyp typ)
		{
			return typ switch
			{
				AbsenderTyp.Email => Resources.VertrauenswuerdigeAbsender_Typ_Email,
				AbsenderTyp.Domain => Resources.VertrauenswuerdigeAbsender_Typ_Domain,
				_ => throw new ArgumentOutOfRangeException(nameof(typ), typ, null),
			};
		}
	}
}
