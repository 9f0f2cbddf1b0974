using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Contracts
{
    /// <summary>Whether the current user may use the service desk: the right to it and the licence.</summary>
    public sealed class TicketsystemUsagePermissions
    {
        public TicketsystemUsagePermissions(bool hasRight, bool isLicensed)
        {
            HasRight = hasRight;
            IsLicensed = isLicensed;
        }

        public bool HasRight { get; }

        public bool IsLicensed { get; }

        public bool CanUseTicketsystem => HasRight && IsLicensed;
    }

    /// <summary>The service desk as the rest of the program reaches it.</summary>
    public interface ITicketsystemApplicationService
    {
        event EventHandler<TicketKey> TicketSelectionRequested;

        event EventHandler TicketEnabledStateRefreshRequested;

        TicketsystemUsagePermissions EvaluateUsagePermissions();

        /// <summary>Shows why the service desk cannot be used; true when it can (nothing shown).</summary>
        bool ShowLicenseAndAuthorizationError(TicketsystemUsagePermissions usagePermissions);
    }
}
