namespace CYLATRO.Wawi.Editors.Contracts.Common;

/// <summary>
/// Outcome of an editor dialog: whether it was confirmed, the value it was opened with and the edited
/// value (null when cancelled).
/// </summary>
public class EditorServiceResult<T>
{
    public EditorServiceResult(bool success, T original, T result)
    {
        Success = success;
        Original = original;
        Result = result;
    }

    public bool Success { get; }

    public T Original { get; }

    public T Result { get; }
}
