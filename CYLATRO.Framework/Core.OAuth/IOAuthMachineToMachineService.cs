namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Gets tokens with the client-credentials grant of a stored configuration.
/// </summary>
public interface IOAuthMachineToMachineService
{
    IOAuthAuthorization GetAuthorization(string configId);

    IOAuthAuthorization Refresh(string configId, IOAuthAuthorization previousAuth);

    Task<IOAuthAuthorization> GetAuthorizationAsync(string configId, CancellationToken cancellationToken = default);

    Task<IOAuthAuthorization> RefreshAsync(string configId, IOAuthAuthorization previousAuth, CancellationToken cancellationToken = default);
}
