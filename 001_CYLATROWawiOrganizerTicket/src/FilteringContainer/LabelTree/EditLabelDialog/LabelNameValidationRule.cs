/*
 * Checks the display text of an EditLabelViewModel: it must not be blank, and if it has changed it
 * must not match an existing label's name. The label service is resolved once and shared by every
 * instance of the rule.
 */
using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    /// <summary>
    /// Validator für EditLabelDialogViewModel
    /// </summary>
    internal class LabelNameValidationRule : ValidationRuleBase<EditLabelViewModel>
    {
        private static readonly ILabelService LabelService = new InstanceResolver().GetInstance<ILabelService>();
        private readonly string _currentName;

        /// <summary>
        /// Constructs an instant of <see cref="LabelNameValidationRule"/>.
        /// </summary>
        public LabelNameValidationRule(string currentName)
        {
            // The name the label had when the rule was created. Keeping it lets an unchanged name
            // pass the duplicate check.
            this._currentName = currentName;
        }

        /// <inheritdoc cref="ValidationRuleBase{T}"/>
        public override string ValidateProperty(EditLabelViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(validationObject.DisplayText)))
            {
                var name = validationObject.DisplayText;

                if (string.IsNullOrWhiteSpace(name))
                {
                    return string.Format(CYLATRO_Wawi_Organizer_Ticket.LabelErstellenBearbeitenDialog_Validation_NameLeer);
                }

                // A name equal to the captured one skips the lookup. Keeping "A" as "A" passes,
                // while renaming "A" to an existing "B" fails.
                if (name != this._currentName && LabelService.CheckLabelOfNameExists(name))
                {
                    return string.Format(CYLATRO_Wawi_Organizer_Ticket.LabelErstellenBearbeitenDialog_Validation_NameExistiert, name);
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
