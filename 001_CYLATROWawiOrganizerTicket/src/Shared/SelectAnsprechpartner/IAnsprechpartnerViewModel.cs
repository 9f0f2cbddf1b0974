namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>A customer or a supplier row of the contact selection; the selection tells them apart by type.</summary>
public interface IAnsprechpartnerViewModel
{
    string DisplayName { get; }
}
