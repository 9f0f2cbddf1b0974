/*
 * Exposes deletion of Postfach entries as a command over a mixed selection: CanExecute enables it
 * for any non-empty collection, and Execute forwards only the PostfachListViewModel items to the
 * controller.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListeView;
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
	public class DeleteReceivePostfachCommand : CommandBase<IReadOnlyCollection<object>>
	{
		private readonly TicketPostfachVerwaltungController _controller;
		internal DeleteReceivePostfachCommand(TicketPostfachVerwaltungController controller)
		{
			_controller = controller;
		}

		public override void Execute(IReadOnlyCollection<object> parameter)
		{
			// Items of other types are dropped, so a selection holding none of them still passes
			// an empty list to DeletePostfach.
			_controller.DeletePostfach(parameter.OfType<PostfachListViewModel>().ToList());
		}

		public override bool CanExecute(IReadOnlyCollection<object> parameter)
		{
			if(parameter == null)
				return false;

			return parameter.Any();
		}
	}
}
