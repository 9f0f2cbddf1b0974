namespace CYLATRO.Wawi.Contracts.Mvcvm.View;

/// <summary>
/// Marks a view (window or control) as the view of the view model type; the modules register
/// it, and the window services find the view for a view model through it.
/// </summary>
public interface IViewFor<T>
{
}
