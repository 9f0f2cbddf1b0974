using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// The signed-in user.
/// </summary>
public interface IUserAccount
{
    BenutzerKey BenutzerKey { get; }

    string UserDisplayName { get; }

    bool UserIsAdmin { get; }

    /// <summary>
    /// The company the user works for first (null when none is assigned).
    /// </summary>
    FirmaKey PrimaryBenutzerFirmaKey { get; }
}
