/*
 * Wraps the agent quick selection content in a dialog with a cancel button, a title and a
 * subtitle. When the content raises Submit, the chosen agent is copied into a User, and the dialog
 * is confirmed and closed. Callers then read that User through GetSelectedAssigneeModel.
 * PreselectAgent forwards to the content controller and must be called before initialization,
 * because initializing the content controller performs the preselection.
 */
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Properties;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
{
    public class AgentQuickSelectionDialogController : DialogController<AgentQuickSelectionController>, IContentController
    {
        private readonly AgentQuickSelectionController _contentController;

        /// <summary>
        /// Remains null if the dialog closes without a submit, for example through the cancel
        /// command.
        /// </summary>
        private User _bearbeiterAfterClose;

        public AgentQuickSelectionDialogController(AgentQuickSelectionController contentController)
            : base(contentController)
        {
            _contentController = contentController;
            _contentController.Submit += OnSubmit;

            DialogCommands.AddRange(new[]
            {
                new DialogCommandViewModel(Resources.CommonButton_Abbrechen_WithHotkey, null, false, true)
            });

            SetHeaderInformations();
        }

        private void OnSubmit(object sender, AssigneeViewModel bearbeiter)
        {
            // Stored before the dialog is confirmed, so it is already set when the window closes
            // and the caller reads it.
            _bearbeiterAfterClose = new User(bearbeiter.GetModel().Key, bearbeiter.GetModel().Name);

            ConfirmDialogWith(DialogCommandViewModel.SaveCommand(new CommitAgentQuickSelectionDialogCommand()), DialogConfirmationOptions.CloseWindow);
        }

        protected override async Task OnInitializeAsync()
        {
            await base.OnInitializeAsync().ConfigureAwait(true);

            await _contentController.InitializeAsync().ConfigureAwait(true);
        }

        private void SetHeaderInformations()
        {
            HeaderInformation.Title = Properties.Resources.AgentAuswaehlenDialog_Titel;
            HeaderInformation.SubTitle = Properties.Resources.AgentAuswaehlenDialog_Subtitel;
        }

        internal void PreselectAgent(BenutzerKey agentKey)
        {
            _contentController.PreselectAgent(agentKey);
        }

        internal User GetSelectedAssigneeModel()
        {
            return _bearbeiterAfterClose;
        }
    }
}
