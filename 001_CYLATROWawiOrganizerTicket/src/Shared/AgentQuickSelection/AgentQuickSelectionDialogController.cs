/*
 * Dialog wrapper around AgentQuickSelectionController that turns its Submit event into a confirmed
 * close. It adds only a cancel button; picking an agent in the content stores that agent's model
 * and confirms the dialog with a save command. Callers read the result through
 * GetSelectedAssigneeModel, and preselection is passed on to the content controller.
 */
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	public class AgentQuickSelectionDialogController : DialogController<AgentQuickSelectionController>
	{
		private readonly AgentQuickSelectionController _contentController;
		
		/// <summary>
		/// Only OnSubmit sets this, so it stays null when the dialog is cancelled.
		/// </summary>
		private User _bearbeiterAfterClose;
		
		public AgentQuickSelectionDialogController(AgentQuickSelectionController contentController)
			: base(contentController)
		{
			_contentController = contentController;
			
			_contentController.Submit += OnSubmit;
			
			DialogCommands.AddRange(new []
			{
				new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Abbrechen_WithHotkey, confirmDialog: false, isCancelDialog: true), 
			});
			
			SetHeaderInformations();
		}

		private void OnSubmit(object sender, AssigneeViewModel bearbeiter)
		{
			// The model is stored before confirming so GetSelectedAssigneeModel can still return
			// it after the dialog has closed.
			_bearbeiterAfterClose = bearbeiter.GetModel();
			ConfirmDialogWith(DialogCommandViewModel.SaveCommand(new CommitAgentQuickSelectionDialogCommand()));
		}

		protected override async Task OnInitializeAsync()
		{
			await base.OnInitializeAsync().ConfigureAwait(true);
			await _contentController.InitializeAsync().ConfigureAwait(true);
		}

		private void SetHeaderInformations()
		{
			HeaderInformation.Title = Resources.AgentAuswaehlenDialog_Titel;
			HeaderInformation.SubTitle = Resources.AgentAuswaehlenDialog_Subtitel;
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
