/*
 * Reports whether the ticket system is licensed. It builds a TicketsystemRequest, takes its
 * Quiet() form and passes that to the injected license administration service. The result is the
 * IsValid flag of the returned LicenseResponse.
 */
using CYLATRO.Wawi.Pairing.Core.Contracts;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Request;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Response;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices;

internal sealed class TicketsystemRuntimeManager : ITicketsystemRuntimeManager
{
    private readonly ILicenseAdministrationService _licenseService;

    public TicketsystemRuntimeManager(ILicenseAdministrationService licenseService)
    {
        _licenseService = licenseService;
    }

    public bool IsTicketsystemLicensed()
    {
        var request = new TicketsystemRequest();

        var quietRequest = request.Quiet();

        LicenseResponse response = _licenseService.Request(quietRequest);

        return response.IsValid;
    }
}
