/*
 * Callback for a label selector's caller that receives a ticket's label list before and after a
 * change.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
    public interface ILabelSelectorControllerCaller
    {
        void ChangeTicketLabels(IList<LabelModel> oldTicketLabels, IList<LabelModel> newTicketLabels);
    }
}
