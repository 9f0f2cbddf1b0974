/*
 * Blocks an empty note: validating the HtmlContent property of a CreateNoteViewModel yields a
 * resource message when the content is null, empty or whitespace.
 */
using System;
using System.Linq.Expressions;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;

public sealed class ContentValidationRule : ValidationRuleBase<CreateNoteViewModel>
{
    public override string ValidateProperty(CreateNoteViewModel validationObject, string propertyName)
    {
        // Only the HtmlContent property is checked, and any other property name falls through to
        // NoError. For example, "   " fails, while "<p>x</p>" passes.
        if (propertyName.Equals(nameof(validationObject.HtmlContent)) && string.IsNullOrWhiteSpace(validationObject.HtmlContent))
        {
            return Resources.NotizErstellen_Validation_KeinInhalt;
        }

        return ValidationConstants.NoError();
    }
}
