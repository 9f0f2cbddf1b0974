namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// The error found for one property.
/// </summary>
public sealed class PropertyError
{
    public PropertyError(string propertyName, string error)
    {
        PropertyName = propertyName;
        Error = error;
    }

    public string PropertyName { get; }

    public string Error { get; }

    public override string ToString() => Error;
}
