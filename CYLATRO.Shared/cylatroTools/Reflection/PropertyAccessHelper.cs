using System.Linq.Expressions;
using System.Reflection;

namespace cylatroTools.Reflection
{
    /// <summary>
    /// Names a property of <typeparamref name="T"/> by a lambda (p => p.Name) instead of a string.
    /// </summary>
    public static class PropertyAccessHelper<T>
    {
        public static PropertyInfo GetPropertyInfo<TProperty>(Expression<Func<T, TProperty>> property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));

            var body = property.Body is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } convert
                ? convert.Operand
                : property.Body;

            if (body is MemberExpression { Member: PropertyInfo propertyInfo })
                return propertyInfo;

            throw new ArgumentException($"'{property}' names no property of {typeof(T).Name}", nameof(property));
        }
    }
}
