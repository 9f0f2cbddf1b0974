/*
 * Validates a CreateNoteViewModel's NoteContent and returns a localized error when it is null,
 * empty or whitespace only; every other property passes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote
{
    public sealed class ContentValidationRule : ValidationRuleBase<CreateNoteViewModel>
    {
        public override string ValidateProperty(CreateNoteViewModel validationObject, string propertyName)
        {
            // Unlike a plain emptiness check, text such as three spaces also fails here.
            if ((propertyName == "NoteContent") && (string.IsNullOrWhiteSpace(validationObject.NoteContent)))
                return CYLATRO_Wawi_Organizer_Ticket.NotizErstellen_Validation_KeinInhalt;

            return ValidationConstants.NoError();
        }
    }
}
