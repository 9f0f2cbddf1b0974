/*
 * Reports whether the ticket system is licensed by sending a quiet TicketsystemRequest to the
 * license service and returning the response's IsValid flag. Nothing is cached, so each call asks
 * again.
 */
using CYLATRO.Wawi.License.Core.Contracts;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Request;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Response;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence;

namespace CYLATRO.Wawi.Organizer.Ticket.Services {
    internal sealed class TicketsystemRuntimeManager : ITicketsystemRuntimeManager {

        public TicketsystemRuntimeManager(ILicenseService licenseService) {
            _licenseService = licenseService;
        }

        public bool IsTicketsystemLicensed() {
            return _licenseService.Request(new TicketsystemRequest().Quiet()).IsValid;
        }

        private readonly ILicenseService _licenseService;
    }
}
