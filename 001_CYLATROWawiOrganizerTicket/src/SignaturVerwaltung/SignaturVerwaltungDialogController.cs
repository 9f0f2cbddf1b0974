/*
 * Builds the dialog around the signature controller. The header subtitle depends on whether the
 * current user is an admin. Save calls the controller's Save. Cancel triggers nothing here, so the
 * cached edits are not written.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;

/// <summary>The signature settings as a dialog: save writes the signatures, cancel drops the changes.</summary>
public sealed class SignaturVerwaltungDialogController : DialogController<SignaturVerwaltungController>
{
    public SignaturVerwaltungDialogController(SignaturVerwaltungController contentController, IUserAccountService userAccountService) : base(contentController)
    {
        var currentUser = userAccountService.CurrentUser;
        HeaderInformation.Title = Resources.SignaturVerwaltung_Header_Titel;
        // For admins, the literal text {0} is replaced with the user's display name using plain
        // ordinal replacement, not string.Format, so braces in the name do no harm.
        HeaderInformation.SubTitle = currentUser.UserIsAdmin
            ? Resources.SignaturVerwaltung_Header_Subtitel_Admin.Replace("{0}", currentUser.UserDisplayName, StringComparison.Ordinal)
            : Resources.SignaturVerwaltung_Header_Subtitel_KeinAdmin;
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(new DelegateCommand(() => DialogContentController.Save())));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }
}
