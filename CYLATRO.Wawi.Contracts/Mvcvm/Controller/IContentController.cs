using CYLATRO.Mvvm.Controller;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>
/// A controller that owns the view model of a piece of UI and goes through
/// initialize → (shown) → close → dispose.
/// </summary>
public interface IContentController : IController
{
    bool IsInitialized { get; }

    void Initialize();

    Task InitializeAsync();

    void Close();
}
