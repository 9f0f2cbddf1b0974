namespace CYLATRO.Domain.Base.Annotations
{
    /// <summary>
    /// Marks a value that is never null (code annotation for analyzers only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
