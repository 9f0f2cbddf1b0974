/*
 * Writes a SQL identifier in square brackets unless it already starts with "[", so "Name" becomes
 * "[Name]" and "[Name]" is kept as it is; a null value throws at StartsWith.
 */
using System.Text;

namespace CYLATRO.Database
{
    internal static class StringBuilderExtensions
    {
        public static void AppendEscaped(this StringBuilder stringBuilder, string value)
        {
            if (value.StartsWith("["))
            {
                stringBuilder.Append(value);
                return;
            }
            
            stringBuilder.Append("[");
            stringBuilder.Append(value);
            stringBuilder.Append("]");
        }
    }
}
