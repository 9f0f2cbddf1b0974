/*
 * Rejects a create-note view model whose HtmlContent is null, empty or whitespace by returning a
 * localized error text. Any other property or content passes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote
{
    public sealed class ContentValidationRule : ValidationRuleBase<CreateNoteViewModel>
    {
        public override string ValidateProperty(CreateNoteViewModel validationObject, string propertyName)
        {
            // Only the HtmlContent property name is checked here. For any other name this rule
            // returns the no-error value, so other rules must cover other properties.
            if (propertyName.Equals(nameof(CreateNoteViewModel.HtmlContent)) && string.IsNullOrWhiteSpace(validationObject.HtmlContent))
            {
                return Resources.NotizErstellen_Validation_KeinInhalt;
            }

            return ValidationConstants.NoError();
        }
    }
}
