/*
 * Takes a label name passed in as the command parameter and hands it to the label selector
 * controller, which creates the label.
 */
using JetBrains.Annotations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector
{
    public class CreateNewLabelCommand : CommandBase
    {
        private readonly ILabelSelectorController _labelSelectorController;

        public CreateNewLabelCommand([NotNull] ILabelSelectorController labelSelectorController) : base(default(bool?))
        {
            CodeGuard.ArgumentNotNull(labelSelectorController, nameof(labelSelectorController));
            _labelSelectorController = labelSelectorController;
        }

        public override void Execute([NotNull] object ticketLabelName)
        {
            // The `as string` cast turns any parameter that is not a string into null, so it meets
            // the same guard as a missing or empty name before the controller is called.
            CodeGuard.ArgumentNotNullOrEmpty(ticketLabelName as string, nameof(ticketLabelName));
            _labelSelectorController.CreateNewLabel(ticketLabelName.ToString());
        }
    }
}
