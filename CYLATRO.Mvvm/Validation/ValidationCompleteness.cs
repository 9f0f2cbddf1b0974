namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// How far an object is validated. First stops at the first error; Relaxed and
/// NoPropertyAndComposites check only the object's own properties; the others also take in the
/// errors of properties holding validateable objects (composites). The callers use several
/// names for the full check.
/// </summary>
public enum ValidationCompleteness
{
    Full,
    All = Full,
    AllErrors = Full,
    Complete = Full,
    Relaxed,
    NoPropertyAndComposites = Relaxed,
    First,
}
