using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung
{
	/// <summary>
	/// Eine Liste mit Ansprechpartner eMail-Adressen, wobei Amazon E-Mail-Adressen dedupliziert werden
	/// </summary>
	internal class AnsprechpartnerMailAdressesAggregate : HashSet<string>
	{
		internal AnsprechpartnerMailAdressesAggregate(ICollection<string> mailadresses)
			: base(mailadresses)
		{
		}

		internal ISet<string> GetRelevantMailadresses()
		{
			// A set is returned, so aliases that reduce to the same address count once.
			return new HashSet<string>(GetRelevantMailadressesInternal());
		}

		private IEnumerable<string> GetRelevantMailadressesInternal()
		{
			// Strings without "@" are dropped. Membership and deduplication use the HashSet's
			// default comparer, which is case-sensitive.
			foreach (var mailAdress in this.Where(IsMailAdress))
				if (IsAmazonMailadress(mailAdress))
					yield return GetFormattedAmazonAdress(mailAdress);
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
