namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// All errors found when an object was validated.
/// </summary>
public sealed class ValidationResult
{
    public ValidationResult(IEnumerable<PropertyError> errors)
    {
        Errors = (errors ?? Enumerable.Empty<PropertyError>()).ToList();
    }

    public IReadOnlyList<PropertyError> Errors { get; }

    public ValidationState ValidationState => Errors.Count == 0 ? ValidationState.Successful : ValidationState.Failed;

    public bool IsValid => Errors.Count == 0;

    /// <summary>
    /// The error texts, one per line.
    /// </summary>
    public string GetErrorSummary() => string.Join(Environment.NewLine, Errors.Select(x => x.Error));
}
