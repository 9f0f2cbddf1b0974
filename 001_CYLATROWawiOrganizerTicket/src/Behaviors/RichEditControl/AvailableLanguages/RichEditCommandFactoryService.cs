/*
 * Wraps the control's existing command factory so that only the ShowLanguageForm command is served
 * by the local ShowLanguageFormCommand, while every other command id goes to the wrapped factory
 * unchanged.
 */
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl.AvailableLanguages
{
	using RichEditControl = DevExpress.Xpf.RichEdit.RichEditControl;

	public class RichEditCommandFactoryService : IRichEditCommandFactoryService
	{
		private readonly IRichEditCommandFactoryService _service;
		private readonly RichEditControl _control;

		public RichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service)
		{
			// Both arguments are checked here, so a missing control or factory fails at
			// construction rather than on the first command request.
			DevExpress.Utils.Guard.ArgumentNotNull(control, "control");
			DevExpress.Utils.Guard.ArgumentNotNull(service, "service");
			_control = control;
			_service = service;
		}

		public RichEditCommand CreateCommand(RichEditCommandId id)
		{
			if (id == RichEditCommandId.ShowLanguageForm)
				return new ShowLanguageFormCommand(_control);
			return _service.CreateCommand(id);
		}
	}
}
