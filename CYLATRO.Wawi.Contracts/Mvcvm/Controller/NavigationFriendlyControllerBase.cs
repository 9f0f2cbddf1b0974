namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>
/// Controller of a screen reached by navigation; it is told when its content was rendered.
/// </summary>
public abstract class NavigationFriendlyControllerBase<T> : WawiContentControllerBase<T>
    where T : class
{
    public void ContentRendered() => OnContentRendered();

    protected virtual void OnContentRendered()
    {
    }
}
