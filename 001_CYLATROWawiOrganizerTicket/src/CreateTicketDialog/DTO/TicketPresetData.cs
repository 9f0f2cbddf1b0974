/*
 * Carries the labels a service-desk ticket starts with; GetModelForServicedesk turns each one into
 * a group model.
 */
using CYLATRO.Data.Contracts.Keys;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class TicketPresetData
{
    public TicketPresetData(List<LabelKey> labels)
    {
        Labels = labels;
    }

    public List<LabelKey> Labels { get; }
}
