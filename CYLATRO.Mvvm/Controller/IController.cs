namespace CYLATRO.Mvvm.Controller;

/// <summary>
/// A controller: owns a view model and is disposed with its view.
/// </summary>
public interface IController : IDisposable
{
}
