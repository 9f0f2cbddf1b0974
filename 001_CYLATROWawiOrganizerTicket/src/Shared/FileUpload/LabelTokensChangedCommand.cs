/*
 * Turns the old and new values of a label editor's edit-value change into two lists of label
 * models and passes both to the label selector controller.
 */
using JetBrains.Annotations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public sealed class LabelTokensChangedCommand : CommandBase
    {
        private readonly ILabelSelectorControllerCaller _labelSelectorController;

        internal LabelTokensChangedCommand([NotNull] ILabelSelectorControllerCaller labelSelectorController)
        {
            CodeGuard.ArgumentNotNull(labelSelectorController, nameof(labelSelectorController));

            _labelSelectorController = labelSelectorController;
        }

        /// <summary>
        /// The parameter must be a non-null EditValueChangedEventArgsConverterResult. Both checks
        /// run before any cast.
        /// </summary>
        public override void Execute([NotNull] object commandParameter)
        {
            CodeGuard.ArgumentNotNull(commandParameter, nameof(commandParameter));
            CodeGuard.ArgumentMatchType<EditValueChangedEventArgsConverterResult>(commandParameter, nameof(commandParameter));

            // Each value becomes a list of label models. A value that isn't a List<object> gives
            // an empty list. A list of only LabelModel items is cast, and a list of only
            // HierarchicalLabelViewModel items is mapped through GetModel. A mixed list gives an
            // empty list. An empty List<object> passes the first TrueForAll test and stays empty.
            var labelsUsedPreEdit = !(((EditValueChangedEventArgsConverterResult)commandParameter).OldValue is List<object> oldLabels)
                ? new List<LabelModel>()
                : oldLabels.TrueForAll(label => label is LabelModel) ? oldLabels.Cast<LabelModel>().ToList() : oldLabels.TrueForAll(ticketLabelViewModel => ticketLabelViewModel is HierarchicalLabelViewModel) ? oldLabels.Cast<HierarchicalLabelViewModel>().Select(ticketLabelViewModel => ticketLabelViewModel.GetModel()).ToList() : new List<LabelModel>();

            // This reads NewValue, so the second argument passed below holds the labels after the
            // edit.
            var oldLabelsCausingChange = !(((EditValueChangedEventArgsConverterResult)commandParameter).NewValue is List<object> labelCausingChange)
                ? new List<LabelModel>()
                : labelCausingChange.TrueForAll(label => label is LabelModel) ? labelCausingChange.Cast<LabelModel>().ToList() : labelCausingChange.TrueForAll(ticketLabelViewModel => ticketLabelViewModel is HierarchicalLabelViewModel) ? labelCausingChange.Cast<HierarchicalLabelViewModel>().Select(ticketLabelViewModel => ticketLabelViewModel.GetModel()).ToList() : new List<LabelModel>();

            // Order matters: the pre-edit labels go first and the post-edit labels second.
            _labelSelectorController.ChangeTicketLabels(labelsUsedPreEdit, oldLabelsCausingChange);
        }
    }
}
