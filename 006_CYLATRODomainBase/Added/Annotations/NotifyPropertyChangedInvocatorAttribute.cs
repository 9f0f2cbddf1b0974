namespace CYLATRO.Domain.Base.Annotations
{
    /// <summary>
    /// Marks a method that raises PropertyChanged for the property named by its parameter (code
    /// annotation for analyzers only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
