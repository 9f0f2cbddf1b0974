using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.UserManagement.Contracts.Repository;

/// <summary>
/// Reads the users of the database.
/// </summary>
public interface IBenutzerDataGateway
{
    /// <summary>
    /// The users that may work in the client (Mandant).
    /// </summary>
    IEnumerable<BenutzerSelectionDto> GetAvailableBenutzer(MandantKey mandantKey);

    /// <summary>
    /// The user with the key, or null.
    /// </summary>
    BenutzerDto GetBenutzerByKey(BenutzerKey benutzerKey);
}
