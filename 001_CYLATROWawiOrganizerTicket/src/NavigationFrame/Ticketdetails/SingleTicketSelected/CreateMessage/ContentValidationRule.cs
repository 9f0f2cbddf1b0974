/*
 * Flags a null or empty HtmlContent on the message view model with a resource message; other
 * properties pass.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
	public class ContentValidationRule : ValidationRuleBase<CreateMessageViewModel>
	{
		public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
		{
			// Any other property name falls through to no error.
			if (propertyName.Equals(nameof(validationObject.HtmlContent)) && string.IsNullOrEmpty(validationObject.HtmlContent))
			{
				return Resources.NachrichtVersenden_Validation_InhaltLeer;
			}
			return ValidationConstants.NoError();
		}
	}
}
