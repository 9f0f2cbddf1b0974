/*
 * Turns linked business records into localized display names for adding a record while sending a
 * ticket message. Assigned records get a name with their designation only, while records of
 * interest also show their creation date. Each supported type has its own resource format string.
 * Mahnung, Undefiniert and any other value throw NotSupportedException, so callers must keep those
 * types out.
 */
using System;
using System.Globalization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
	internal static class VorgangDisplayNameFactory
	{
		/// <summary>
		/// Overloading by parameter type picks the format: an assigned record is shown without a
		/// date.
		/// </summary>
		public static string GetDisplayName(ZugeordneterVorgang vorgang)
		{
			return GetWithoutDate(vorgang);
		}

		/// <summary>
		/// A record of interest is shown with its creation date.
		/// </summary>
		public static string GetDisplayName(InteressanterVorgang vorgang)
		{
			return GetWithDate(vorgang);
		}
		
		/// <summary>
		/// Each case passes the designation and the short date as format arguments 0 and 1;
		/// ToShortDateString follows the current thread culture, like the
		/// CultureInfo.CurrentCulture handed to string.Format, so the date text changes with the
		/// user's culture.
		/// </summary>
		private static string GetWithDate(InteressanterVorgang vorgang)
		{
			switch (vorgang.Typ)
			{
				case VorgangsTyp.Artikel:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Artikel_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Angebot:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Angebot_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Auftrag:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Auftrag_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Rechnungskorrektur:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnungskorrektur_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Rechnung:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnung_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Retoure:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Retoure_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Eingangsrechnung:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Eingangsrechnung_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Lieferantenbestellung:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Lieferantenbestellung_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				case VorgangsTyp.Preisanfrage:
					return string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Preisanfrage_MitDatum, vorgang.Vorgangsbezeichnung, vorgang.ErstellDatum.ToShortDateString());
				// Mahnung has no format string here, and Undefiniert or unknown enum values land
				// here too; all of them throw instead of returning a name.
				case VorgangsTyp.Mahnung:
				case VorgangsTyp.Undefiniert:
				default:
					throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Same type mapping as GetWithDate, but the designation is the only format argument; a new
		/// VorgangsTyp needs a case in both switches, or it throws.
		/// </summary>
		private static string GetWithoutDate(ZugeordneterVorgang vorgang)
		{
			switch (vorgang.Typ)
			{
				case VorgangsTyp.Artikel:
					return string.Format(
						CultureInfo.CurrentCulture, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Artikel,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Angebot:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Angebot,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Auftrag:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Auftrag,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Rechnungskorrektur: return string.Format(
					CultureInfo.CurrentCulture,
					Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnungskorrektur,
					vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Rechnung:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnung,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Retoure:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Retoure,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Eingangsrechnung:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Eingangsrechnung,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Lieferantenbestellung:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Lieferantenbestellung,
						vorgang.Vorgangsbezeichnung);
				case VorgangsTyp.Preisanfrage:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Preisanfrage,
						vorgang.Vorgangsbezeichnung);
				// Same unsupported set as in GetWithDate, so both overloads fail for the same
				// types.
				case VorgangsTyp.Mahnung:
				case VorgangsTyp.Undefiniert:
				default:
					throw new NotSupportedException();
			}
		}
	}
}
