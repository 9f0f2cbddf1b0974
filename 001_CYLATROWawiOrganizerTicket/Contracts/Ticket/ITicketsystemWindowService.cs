namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts
{
    /// <summary>Opens the service desk's window from the program's menu (right and licence checked first).</summary>
    public interface ITicketsystemWindowService
    {
        /// <summary>False when the window is already open or the user may not use the service desk.</summary>
        bool TryOpenTicketsystemWindow(Action initializedCallback);
    }
}
