namespace CYLATRO.Mvvm.Controller;

/// <summary>
/// Creates controllers with their dependencies from the container.
/// </summary>
public interface IControllerBuilder
{
    T CreateControllerOfType<T>()
        where T : class;
}
