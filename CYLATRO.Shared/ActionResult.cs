namespace CYLATRO.Shared;

/// <summary>
/// Outcome of an action: whether it succeeded and, if not, why.
/// </summary>
public class ActionResult
{
    protected ActionResult(bool successful, string error)
    {
        Successful = successful;
        Error = error;
    }

    public bool Successful { get; }

    public string Error { get; }
}
