/*
 * Wraps one LabelKey, read back through GetKey; CreateOrEditTicketModel keeps these in Gruppen.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketGruppeModel
{
    private readonly LabelKey _key;

    public EditTicketGruppeModel(LabelKey key)
    {
        _key = key;
    }

    public LabelKey GetKey()
    {
        return _key;
    }
}
