/*
 * Rejects a create-telefonat view model whose HtmlContent is null, empty or only whitespace,
 * returning a localized error text. Every other property passes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public sealed class ContentValidationRule : ValidationRuleBase<CreateTelefonatViewModel>
    {
        public override string ValidateProperty(CreateTelefonatViewModel validationObject, string propertyName)
        {
            // The property name must match exactly. A request for a different property, or a blank
            // Telefonnummer, is not this rule's concern.
            if (propertyName.Equals(nameof(CreateTelefonatViewModel.HtmlContent)) && string.IsNullOrWhiteSpace(validationObject.HtmlContent))
            {
                return Resources.TelefonatErstellen_Validation_KeinInhalt;
            }

            return ValidationConstants.NoError();
        }
    }
}
