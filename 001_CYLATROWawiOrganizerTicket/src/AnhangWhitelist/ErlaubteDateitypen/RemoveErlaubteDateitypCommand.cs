/*
 * Command that removes the given file type row through the controller. It is enabled only while
 * the whitelist is on and a row is passed.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public class RemoveErlaubteDateitypCommand : CommandBase<ErlaubterDateitypViewModel>
	{
		private readonly ErlaubteDateitypenController _controller;

		/// <inheritdoc />
		public RemoveErlaubteDateitypCommand(ErlaubteDateitypenController controller) : base()
		{
			_controller = controller;
		}

		/// <inheritdoc />
		public override void Execute(ErlaubterDateitypViewModel parameter)
		{
			_controller.Remove(parameter);
		}

		/// <inheritdoc />
		public override bool CanExecute(ErlaubterDateitypViewModel parameter)
		{
			// Null means there is no row to remove, so the command stays disabled.
			return _controller.ViewModel.AllowManagedFileTypesOnly && parameter != null;
		}
	}
}
