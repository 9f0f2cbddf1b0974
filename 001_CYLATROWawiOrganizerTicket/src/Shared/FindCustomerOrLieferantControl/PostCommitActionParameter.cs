/*
 * Immutable pair of the customer and Lieferant models passed to a post-commit action; the
 * constructor accepts null for either.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public class PostCommitActionParameter
{
	public CustomerModel Customer { get; }

	public LieferantModel Lieferant { get; }

	public PostCommitActionParameter(CustomerModel customer, LieferantModel lieferant)
	{
		this.Customer = customer;
		this.Lieferant = lieferant;
	}
}
