using System.Collections.Generic;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung
{
	/// <summary>
	/// Eine Liste mit Ansprechpartner eMail-Adressen, wobei Amazon E-Mail-Adressen dedupliziert werden
	/// </summary>
	internal class AnsprechpartnerMailAdressesAggregate : HashSet<AnsprechpartnerMailAdress>
	{
		internal AnsprechpartnerMailAdressesAggregate(ICollection<AnsprechpartnerMailAdress> mailadresses)
			: base(mailadresses)
		{
		}

		internal ISet<AnsprechpartnerMailAdress> GetRelevantMailadresses()
		{
			// A set is returned, so aliases that reduce to the same address count once per ticket and kind.
			return new HashSet<AnsprechpartnerMailAdress>(GetRelevantMailadressesInternal());
		}

		private IEnumerable<AnsprechpartnerMailAdress> GetRelevantMailadressesInternal()
		{
			// Addresses without "@" are dropped. Deduplication compares ticket, address (case-sensitive)
			// and kind.
			foreach (var mailAdress in this.Where(x => IsMailAdress(x.Mailadress)))
				if (IsAmazonMailadress(mailAdress.Mailadress))
					yield return new AnsprechpartnerMailAdress(mailAdress.Key, GetFormattedAmazonAdress(mailAdress.Mailadress), mailAdress.Typ);
				else
					yield return mailAdress;
		}

		private string GetFormattedAmazonAdress(string mailAdress)
		{
			var split = mailAdress.Split('@');
			var middleName = split[0].Split('+')[0];
			var lastName = split[1];
			var cleanedMailAdresses = middleName + "@" + lastName;
			return cleanedMailAdresses;
		}

		private bool IsAmazonMailadress(string mailAdress)
		{
			return mailAdress.Contains("@marketplace.amazon.");
		}

		private bool IsMailAdress(string mailAdress)
		{
			return mailAdress.Contains("@");
		}
	}
}
