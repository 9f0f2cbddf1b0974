using CYLATRO.Wawi.License.Core.Contracts.Domain.Request;
using CYLATRO.Wawi.License.Core.Contracts.Domain.Response;

namespace CYLATRO.Wawi.License.Core.Contracts
{
    /// <summary>Asks the licence service whether a licensed feature may be used.</summary>
    public interface ILicenseService
    {
        LicenseResponse Request(LicenseRequest request);
    }
}

namespace CYLATRO.Wawi.License.Core.Contracts.Domain.Request
{
    /// <summary>A question to the licence service about one feature.</summary>
    public abstract class LicenseRequest
    {
        /// <summary>A quiet request only answers; it shows the user nothing.</summary>
        public bool IsQuiet { get; private set; }

        public LicenseRequest Quiet()
        {
            IsQuiet = true;
            return this;
        }
    }

    /// <summary>Is the service desk licensed?</summary>
    public sealed class TicketsystemRequest : LicenseRequest
    {
    }
}

namespace CYLATRO.Wawi.License.Core.Contracts.Domain.Response
{
    public sealed class LicenseResponse
    {
        public LicenseResponse(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
