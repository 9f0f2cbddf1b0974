using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// The signed-in user, the client (Mandant) the program is connected to, and the user's rights.
/// </summary>
public interface IUserAccountService
{
    IUserAccount CurrentUser { get; }

    MandantKey ConnectedMandantKey { get; }

    /// <summary>
    /// True when the current user holds the right; an administrator holds every right.
    /// </summary>
    bool AuthorizeCurrentUser(BenutzerRecht recht);
}
