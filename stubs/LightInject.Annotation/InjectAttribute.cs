// Stand-in for the LightInject.Annotation package (not served by NuGet here).
namespace LightInject
{
    /// <summary>
    /// Marks a property the container fills in; the optional name selects a named registration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string serviceName)
        {
            ServiceName = serviceName;
        }

        public string ServiceName { get; }
    }
}
