using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

/// <summary>
/// Defines properties for representing a history item in a user interface, including its type, creation date, user, and
/// description.
/// </summary>
/// <remarks>Implementations of this interface are typically used to present historical records or audit trail
/// entries in a consistent format. All properties are read-only, enabling safe display scenarios without risk of
/// modifying the underlying data.</remarks>
internal interface IHistoryItemViewModel
{
    /// <summary>
    /// Gets the type identifier for the current instance.
    /// </summary>
    HistoryTyp Type { get; }

    /// <summary>
    /// Gets the date and time when the entity was created, or null if the creation time is unknown.
    /// </summary>
    DateTime? CreatedAt { get; }

    /// <summary>
    /// Gets the name of the user associated with this context.
    /// </summary>
    string Benutzer { get; }

    /// <summary>
    /// Gets the textual content associated with this instance.
    /// </summary>
    string Text { get; }
}
