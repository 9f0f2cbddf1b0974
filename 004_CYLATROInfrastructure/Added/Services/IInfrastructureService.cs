namespace CYLATRO.Infrastructure.Services
{
    /// <summary>
    /// Marks a service of the infrastructure layer.
    /// </summary>
    public interface IInfrastructureService
    {
    }
}
