using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
	internal static class TicketListDragDropModifiers
	{
		internal static bool UserWantsToReplaceGruppen()
		{
			// Replacing is the default; holding either Control key keeps existing groups.
			return !Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
		}
	}
}
