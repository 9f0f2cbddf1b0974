/*
 * Builds a one-line contact label from the company name, then the first name, then the last name.
 * Each part is trimmed, and separators go only between parts that are present.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using System.Text;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

internal sealed class KontaktModelDisplayNameResolver
{
	private const string Separator = " - ";

	private const char EmptySpace = ' ';

	internal string GetDisplayName(IKontaktModel kontakt)
	{
		if (kontakt == null)
		{
			return string.Empty;
		}

		var hasCompanyName = !string.IsNullOrEmpty(kontakt.Company?.Name);
		var hasFirstName = !string.IsNullOrEmpty(kontakt.FirstName);
		var hasLastName = !string.IsNullOrEmpty(kontakt.LastName);
		var contactName = new StringBuilder();

		// For example, company C with last name L gives "C - L", first name F alone gives "F", and
		// a null contact or one with no parts gives an empty string.
		if (hasCompanyName)
		{
			contactName.Append(kontakt.Company.Name.Trim());

			if (hasFirstName || hasLastName)
			{
				contactName.Append(Separator);
			}
		}

		if (hasFirstName)
		{
			contactName.Append(kontakt.FirstName.Trim());

			if (hasLastName)
			{
				contactName.Append(EmptySpace);
			}
		}

		if (hasLastName)
		{
			contactName.Append(kontakt.LastName.Trim());
		}

		return contactName.ToString();
	}
}
