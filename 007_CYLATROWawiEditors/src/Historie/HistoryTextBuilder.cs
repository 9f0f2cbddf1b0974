/*
 * Turns a history entry's type and its raw string and decimal values into a localized display
 * sentence, using resource format strings. BuildText picks the template for each history type and
 * places the values in it. Amounts go through GetTextAndHighlight, which pairs a number with a
 * currency name taken from a lookup built once in the constructor. Payments without an invoice
 * number get a resource placeholder instead. Tax authority process messages are handed to the VAT
 * check service, with the raw strings as a fallback when that call throws an XmlException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using CYLATRO.Data.Contracts.TransferObjects.Historie;
using CYLATRO.Data.Contracts.TransferObjects.Vertriebswege;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck;

namespace CYLATRO.Wawi.Editors.Historie;

public class HistoryTextBuilder
{
	private readonly Dictionary<int, string> waehrungsDictionary;

	private readonly IVatCheckService vatCheckService;

	public HistoryTextBuilder(IReadOnlyList<WaehrungDto> waehrungen, IVatCheckService vatCheckService)
	{
		// Maps each currency key to its display name; two currencies with the same kWaehrung make
		// ToDictionary throw, so construction fails.
		waehrungsDictionary = waehrungen.ToDictionary((WaehrungDto dto) => dto.Key.kWaehrung, (WaehrungDto dto) => dto.Name);
		this.vatCheckService = vatCheckService;
	}

	/// <summary>
	/// What value1 to value3, num1 and num2 hold depends on the type: where an amount is shown,
	/// value3 carries the currency key or name. Only the partial-payment case reads num2.
	/// </summary>
	public string BuildText(HistoryTyp historyTyp, string value1, string value2, string value3, decimal num1, decimal num2)
	{
		switch (historyTyp)
		{
		case HistoryTyp.AUFTRAG_ANGELEGT:
			return string.Format(Resources.Historie_Vorgang_AuftragAngelegt, value1, value2);
		case HistoryTyp.LIEFERSCHEIN_VERSENDET:
			return string.Format(Resources.Historie_Vorgang_LieferscheinVersendet, value1, value2);
		case HistoryTyp.AUFTRAG_GEAENDERT:
			return string.Format(Resources.Historie_Vorgang_AuftragGeaendert, value1);
		case HistoryTyp.ABONNEMENT_ANGELEGT:
			return string.Format(Resources.Historie_Vorgang_AbonementAngelegt, value1, GetTextAndHighlight(value3, num1));
		case HistoryTyp.LIEFERADRESSE_GEAENDERT:
			return string.Format(Resources.Historie_Vorgang_LieferadresseGeaendert, value1);
		case HistoryTyp.RETOURE_ANGELEGT:
			return string.Format(Resources.Historie_Vorgang_RetoureAngelegt, value1, value2);
		case HistoryTyp.RETOURE_EINGETROFFEN:
			return string.Format(Resources.Historie_Vorgang_RetoureEingetroffen, value1, value2);
		case HistoryTyp.RETOURE_ABGESCHLOSSEN:
			return string.Format(Resources.Historie_Vorgang_RetoureAbgeschlossen, value1, value2);
		case HistoryTyp.RECHNUNGSKORREKTUR_ERSTELLT:
			return string.Format(Resources.Historie_Vorgang_RechnungskorrekturErstellt, value1, value2, GetTextAndHighlight(value3, num1));
		case HistoryTyp.RECHNUNGSKORREKTUR_ERSTATTET:
			return string.Format(Resources.Historie_Vorgang_RechnungskorrekturErstattet);
		case HistoryTyp.AUSZAHLUNG_FUER_GUTSCHRIFT_ERZEUGT:
			return string.Format(Resources.Historie_Vorgang_AusszahlungFuerGutschriftErzeugt, GetTextAndHighlight(value3, num1), value1);
		case HistoryTyp.MAHNUNG_ERSTELLT:
			// Arguments are positional, so value2 fills {0} and value1 fills {1} here; swapping
			// them changes the sentence the template produces.
			return string.Format(Resources.Historie_Vorgang_MahnungErstellt, value2, value1, GetTextAndHighlight(value3, num1));
		case HistoryTyp.MAHNUNG_ERSTELLT_UND_VERSCHICKT:
			return string.Format(Resources.Historie_Vorgang_MahnungErstelltUndVerschickt, value2, value1, GetTextAndHighlight(value3, num1));
		case HistoryTyp.MAHNUNG_ERSTELLT_UND_GEDRUCKT:
			return string.Format(Resources.Historie_Vorgang_MahnungErstelltUndGedruckt, value2, value1, GetTextAndHighlight(value3, num1));
		case HistoryTyp.NACHRICHT_AN_KUNDE_GESENDET:
			return string.Format(Resources.Historie_Vorgang_NachrichtAnKundeGesendet, value1);
		case HistoryTyp.GUTHABEN_VON_SHOP_ERHALTEN:
			return string.Format(Resources.Historie_Vorgang_GuthabenVonShopErhalten, GetTextAndHighlight(value3, num1), value1);
		case HistoryTyp.KUNDENDATEN_GEAENDERT:
			return string.Format(Resources.Historie_Vorgang_KundendatenGeaendert);
		case HistoryTyp.ANGEBOT_ERSTELLT:
			return string.Format(Resources.Historie_Vorgang_AngebotErstellt, value1);
		case HistoryTyp.CYLATRO_FULFILLMENTABRECHNUNG_ABGESCHLOSSEN:
			return string.Format(Resources.Historie_Vorgang_CylatroFullfilmentAbrechnungAbgeschlossen, value1, value2);
		case HistoryTyp.ZAHLUNG_GEBUCHT_TEILBEZAHLT:
			// Both the paid amount num1 and num2 use the same currency from value3, and an empty
			// value1 is replaced by the no-invoice-number text.
			return string.Format(Resources.Historie_Vorgang_ZahlungGebuchtTeilbezahlt, GetTextAndHighlightIfEmpty(value1), GetTextAndHighlight(value3, num1), value2, GetTextAndHighlight(value3, num2));
		case HistoryTyp.ZAHLUNG_GEBUCHT_KOMPLETT_BEZAHLT:
			return string.Format(Resources.Historie_Vorgang_ZahlungGebuchtKomplettBezahlt, GetTextAndHighlightIfEmpty(value1), GetTextAndHighlight(value3, num1), value2);
		case HistoryTyp.AUFTRAG_AUF_PICKLISTE_GESETZT:
			return string.Format(Resources.Historie_Vorgang_AuftragAufPicklisteGesetzt, value2, value1);
		case HistoryTyp.AUFTRAG_ZURUECK_GEHALTEN:
			return string.Format(Resources.Historie_Vorgang_AuftragZurueckGehalten, value1, value2);
		case HistoryTyp.TEILRUECKZAHLUNG_GESENDET:
			return string.Format(Resources.Historie_Vorgang_TeilrueckzahlungGesendet, GetTextAndHighlight(value3, num1), value1);
		case HistoryTyp.RUECKZAHLUNG_GESENDET:
			return string.Format(Resources.Historie_Vorgang_RueckzahlungGesendet, GetTextAndHighlight(value3, num1), value1);
		case HistoryTyp.WORKFLOW:
			return string.Format(Resources.Historie_Vorgang_Workflows, value1);
		case HistoryTyp.RECHNUNG_EMAIL_VERSENDET:
			return string.Format(Resources.Historie_Vorgang_RechnungPerEMailVersendet, value1);
		case HistoryTyp.BZST_PROZESS_MELDUNG:
			return FormatBzStStatusMessage(value1, value2, value3);
		case HistoryTyp.BESCHEINIGUNG_GEAENDERT:
			return string.Format(Resources.Historie_Vorgang_BescheinigungGeaendert, value1);
		default:
			// Any type without a case ends here, so a new HistoryTyp member needs its own case
			// before it can be displayed.
			throw new ArgumentException("Aktion für diese Historie wurde nicht angegeben.");
		}
	}

	/// <summary>
	/// Formats the amount with the current culture, then appends the resolved currency. For
	/// example, o "3" with key 3 mapped to "EUR", v 19.99m and culture de-DE give "19,99 EUR". The
	/// decimal keeps its scale, so 5.0m prints as "5,0".
	/// </summary>
	private string GetTextAndHighlight(string o, decimal v)
	{
		o = ConvertWaehrung(o);
		return string.Format(CultureInfo.CurrentCulture, "{0} {1}", v, o);
	}

	/// <summary>
	/// Returns the input unchanged when it is not an integer or not a known key, so a value like
	/// "EUR" or null passes through as is.
	/// </summary>
	private string ConvertWaehrung(string o)
	{
		int key;
		if (int.TryParse(o, out key) && waehrungsDictionary.ContainsKey(key))
		{
			o = waehrungsDictionary[key];
		}
		return o;
	}

	/// <summary>
	/// Both null and empty strings count as missing and are replaced by the resource text.
	/// </summary>
	private string GetTextAndHighlightIfEmpty(string o)
	{
		if (string.IsNullOrEmpty(o))
		{
			return Resources.Historie_Vorgang_Ohne_Rechnungsnummer;
		}
		return o;
	}

	/// <summary>
	/// value1 carries the encoded process response. Only XmlException is caught, and the fallback
	/// joins the three strings with no separator; any other exception from the service propagates
	/// to the BuildText caller.
	/// </summary>
	private string FormatBzStStatusMessage(string base64EncodedProcessResponseString, string value2, string value3)
	{
		try
		{
			return vatCheckService.GetReadableBzStResponse(base64EncodedProcessResponseString);
		}
		catch (XmlException)
		{
			return base64EncodedProcessResponseString + value2 + value3;
		}
	}
}
