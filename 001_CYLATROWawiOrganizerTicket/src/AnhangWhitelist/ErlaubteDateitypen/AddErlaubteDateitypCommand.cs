/*
 * Command that appends a new, empty allowed file type through the controller, enabled only while
 * the file type whitelist is switched on in the view model.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public class AddErlaubteDateitypCommand : CommandBase
	{
		private readonly ErlaubteDateitypenController _controller;

		/// <inheritdoc />
		public AddErlaubteDateitypCommand(ErlaubteDateitypenController controller) : base()
		{
			_controller = controller;
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// Adds the entry to the aggregate and the list in one step.
			_controller.AddDateitypToAggregateAndDatasource(new ErlaubterDateityp());
		}

		/// <inheritdoc />
		public override bool CanExecute(object parameter)
		{
			return _controller.ViewModel.AllowManagedFileTypesOnly;
		}
	}
}
