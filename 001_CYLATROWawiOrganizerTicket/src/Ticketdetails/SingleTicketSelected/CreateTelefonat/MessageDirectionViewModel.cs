namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

/// <summary>
/// Extension methods for <see cref="MessageDirection"/>
/// </summary>
public static class MessageDirectionExtensions
{
    /// <summary>
    /// Gets the translated display name from the current MessageDirection value
    /// </summary>
    /// <param name="direction">The <see cref="MessageDirection"/></param>
    public static string GetDisplayName(this MessageDirection direction)
    {
        // Only the two known directions have display names. Any other enum value throws, including
        // in the view model constructor.
        return direction switch
        {
            MessageDirection.Incoming => Resources.TelefonatAnlegen_Richtung_Eingehend,
            MessageDirection.Outgoing => Resources.TelefonatAnlegen_Richtung_Ausgehend,
            _ => throw new ArgumentOutOfRangeException(nameof(direction), direction, null),
        };
    }
}

/// <summary>
/// ViewModel for a <see cref="MessageDirection"/>
/// </summary>
public class MessageDirectionViewModel : WawiViewModelBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MessageDirectionViewModel"/> class.
    /// </summary>
    public MessageDirectionViewModel(MessageDirection value)
    {
        // The display name is resolved once, at construction, from the current resources. A later
        // culture change does not update it.
        this.Value = value;
        this.DisplayName = value.GetDisplayName();
    }

    /// <summary>
    /// Gets or sets the translated display name from the current MessageDirection value
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets the actual value
    /// </summary>
    public MessageDirection Value { get; }
}
