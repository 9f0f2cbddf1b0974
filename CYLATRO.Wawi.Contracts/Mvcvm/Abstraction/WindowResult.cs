namespace CYLATRO.Wawi.Contracts.Mvcvm.Abstraction;

/// <summary>
/// How a window ended: saved (Success) or not, with its view model.
/// </summary>
public sealed class WindowResult<TViewModel>
{
    public WindowResult(bool success, TViewModel result)
    {
        Success = success;
        Result = result;
    }

    public bool Success { get; }

    public TViewModel Result { get; }
}
