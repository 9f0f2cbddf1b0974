/*
 * Validates the respond view model. Only the ResponseText property is checked; it fails with a
 * required-field message labelled "Inhalt" when the text is null or empty, and every other
 * property passes.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;

public class ContentValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
{
    public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
    {
        if (propertyName.Equals("ResponseText"))
        {
            return !string.IsNullOrEmpty(validationObject.ResponseText) ? ValidationConstants.NoError() : ValidationConstants.RequiredFieldMissing("Inhalt");
        }

        return ValidationConstants.NoError();
    }
}
