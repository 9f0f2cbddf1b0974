using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.UserManagement.Contracts.Repository;

/// <summary>
/// A user as stored: key, login name and the name shown in lists.
/// </summary>
public class BenutzerDto
{
    public BenutzerKey BenutzerKey { get; set; }

    public string BenutzerName { get; set; }

    public string BenutzerDisplayName { get; set; }
}
