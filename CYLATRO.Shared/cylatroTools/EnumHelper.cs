using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace cylatroTools
{
    public static class EnumHelper
    {
        /// <summary>
        /// The text shown for an enum value: its [Display(Name)] or [Description], else the member name
        /// (a value without a member gives its number).
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));

            var member = value.GetType().GetField(value.ToString());
            if (member == null) return value.ToString();

            return member.GetCustomAttribute<DisplayAttribute>()?.GetName()
                   ?? member.GetCustomAttribute<DescriptionAttribute>()?.Description
                   ?? value.ToString();
        }
    }
}
