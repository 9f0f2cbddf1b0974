/*
 * Outcome of a validation; ValidationResult reports Failed whenever it holds errors.
 */
namespace CYLATRO.Mvvm.Validation;

public enum ValidationState
{
    Successful,
    Failed,
}
