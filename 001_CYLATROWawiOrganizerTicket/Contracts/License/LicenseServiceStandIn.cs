// Stand-in for the licence server (not part of this source): it always refuses, so licensed features
// (service desk main screen, mail fetching, tickets from returns) stay closed.
using CYLATRO.Wawi.License.Core.Contracts.Domain.Request;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Response;

namespace CYLATRO.Wawi.License.Core.Contracts
{
    public sealed class LicenseServiceStandIn : ILicenseService
    {
        public LicenseResponse Request(LicenseRequest request) => new LicenseResponse(false);
    }
}
