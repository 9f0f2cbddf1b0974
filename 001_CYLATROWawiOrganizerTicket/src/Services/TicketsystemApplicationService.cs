/*
 * Works out whether the current user may use the service desk. EvaluateUsagePermissions asks the
 * user account service for the TICKET_SYSTEM right and the runtime manager for the licence, and
 * returns both answers together. ShowLicenseAndAuthorizationError turns that result into at most
 * one error message box and a yes/no answer. The two methods are meant to be called in that order.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Services
{
    /// <summary>Decides from the user's right TICKET_SYSTEM and the licence whether the service desk may be used.</summary>
    public sealed class TicketsystemApplicationService : ITicketsystemApplicationService
    {
        private readonly IUserAccountService _userAccountService;
        private readonly ITicketsystemRuntimeManager _runtimeManager;
        private readonly IMessageWindowService _messageWindowService;

        public TicketsystemApplicationService(IUserAccountService userAccountService, ITicketsystemRuntimeManager runtimeManager,
            IMessageWindowService messageWindowService)
        {
            _userAccountService = userAccountService;
            _runtimeManager = runtimeManager;
            _messageWindowService = messageWindowService;
        }

        public event EventHandler<TicketKey> TicketSelectionRequested;

        public event EventHandler TicketEnabledStateRefreshRequested;

        /// <summary>
        /// Both checks run on every call and nothing is cached, so a right or licence that changes
        /// shows up at the next call.
        /// </summary>
        public TicketsystemUsagePermissions EvaluateUsagePermissions() =>
            new(_userAccountService.AuthorizeCurrentUser(BenutzerRecht.TICKET_SYSTEM), _runtimeManager.IsTicketsystemLicensed());

        public bool ShowLicenseAndAuthorizationError(TicketsystemUsagePermissions usagePermissions)
        {
            // The right is checked before the licence, so a user who lacks both sees only the
            // missing-right message. False means at least one check failed.
            if (!usagePermissions.HasRight)
            {
                _messageWindowService.ShowMessage(Resources.KeineBerechtigung_MessageBox, Resources.KeineBerechtigung_MessageBox_Titel,
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!usagePermissions.IsLicensed)
            {
                _messageWindowService.ShowMessage(Resources.KeineTicketsystemLizenz_MessageBox, Resources.KeineTicketsystemLizenz_MessageBox_Titel,
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only when both the right and the licence are present; no message is shown.
            return true;
        }
    }
}
