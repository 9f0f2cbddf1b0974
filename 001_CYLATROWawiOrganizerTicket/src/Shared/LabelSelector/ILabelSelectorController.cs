/*
 * Content controller for the label selector view model. It loads available labels, creates new
 * labels by name, reports the checked labels and raises an event with a label and its new checked
 * flag.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector
{
    public interface ILabelSelectorController : IContentController<LabelSelectorControlViewModel>
    {
        event Action<LabelModel, bool> TicketLabelViewModelCheckedStatusChanged;

        void CreateNewLabel(string labelName);
        IList<LabelModel> GetCheckedLabels();
        IList<LabelModel> GetNullLabels();
        void LoadAvailableLabels();
        /// <summary>
        /// checkedState is nullable, so a third, undetermined state can be passed besides checked
        /// and unchecked.
        /// </summary>
        void UpdateLabelCheckedState(IList<LabelModel> ticketLabels, bool? checkedState);
    }
}
