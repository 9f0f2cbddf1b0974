/*
 * Wraps the address picker in a dialog with a header, a test button and a cancel button.
 * Initializing the dialog first initializes the content controller, and the selected address is
 * read back through it.
 */
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress
{
    public class SelectEmailAdressDialogController : DialogController<SelectEmailAdressController>
    {
        public SelectEmailAdressDialogController(SelectEmailAdressController dialogContentController) : base(dialogContentController)
        {
            HeaderInformation.Title = Resources.Postfachverwaltung_AusgangspostfachTesten_Dialog_Header_Titel;
            HeaderInformation.SubTitle = Resources.Postfachverwaltung_AusgangspostfachTesten_Dialog_Header_Untertitel;

            // The test button is added before the cancel command, which fixes their order in the
            // dialog.
            DialogCommands.Add(new DialogCommandViewModel(Resources.Postfachverwaltung_AusgangspostfachTesten_Button_Testen,
                new CommitSelectEmailAdressDialogCommand(), false, true));
            DialogCommands.Add(DialogCommandViewModel.CancelCommand());
        }

        protected override async Task OnInitializeAsync()
        {
            // The content is initialized first, so the address list is loaded and a default is
            // chosen before base initialization runs.
            await DialogContentController.InitializeAsync()
                                         .ConfigureAwait(true);
            await base.OnInitializeAsync()
                      .ConfigureAwait(true);
        }

        internal string GetUserSelectedMailAdress()
        {
            return DialogContentController.GetUserSelectedMailAdress();
        }
    }
}
