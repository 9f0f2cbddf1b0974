// Stand-in for the LightInject.Annotation package (not served by NuGet here).
namespace LightInject
{
    /// <summary>
    /// Injects only the properties marked with <see cref="InjectAttribute"/>, so plain settable
    /// properties are left alone.
    /// </summary>
    public class AnnotatedPropertyDependencySelector : PropertyDependencySelector
    {
        public AnnotatedPropertyDependencySelector(IPropertySelector propertySelector)
            : base(propertySelector)
        {
        }

        public override IEnumerable<PropertyDependency> Execute(Type type)
        {
            foreach (var property in PropertySelector.Execute(type))
            {
                var attribute = (InjectAttribute) Attribute.GetCustomAttribute(property, typeof(InjectAttribute), true);
                if (attribute == null)
                    continue;

                yield return new PropertyDependency
                {
                    Property = property,
                    ServiceName = attribute.ServiceName ?? string.Empty,
                    ServiceType = property.PropertyType,
                    IsRequired = true,
                };
            }
        }
    }
}
