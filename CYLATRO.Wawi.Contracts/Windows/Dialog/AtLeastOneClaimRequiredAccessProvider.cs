using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// Lets a user open the dialog (named by its title) who holds at least one of the rights.
/// </summary>
public sealed class AtLeastOneClaimRequiredAccessProvider : IDialogAccessProvider
{
    private readonly IUserAccountService _userAccountService;
    private readonly IReadOnlyList<BenutzerRecht> _rights;

    public AtLeastOneClaimRequiredAccessProvider(IUserAccountService userAccountService, IReadOnlyList<BenutzerRecht> rights, string dialogTitle)
    {
        _userAccountService = userAccountService;
        _rights = rights;
        DialogTitle = dialogTitle;
    }

    public string DialogTitle { get; }

    public bool HasAccess() => _rights.Any(_userAccountService.AuthorizeCurrentUser);
}
