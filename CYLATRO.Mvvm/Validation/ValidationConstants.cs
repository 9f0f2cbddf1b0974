namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// The texts validation rules return.
/// </summary>
public static class ValidationConstants
{
    /// <summary>
    /// No error: the empty string, so results can be compared and joined.
    /// </summary>
    public static string NoError() => string.Empty;

    public static bool IsNoError(string error) => string.IsNullOrEmpty(error);

    public static string RequiredFieldMissing(string fieldName) => $"{fieldName}: Eingabe ist erforderlich";

    public static string FieldValueIncorrect(string fieldName) => $"{fieldName}: Der Wert ist ungültig";
}
