using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace CYLATRO.Shared.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The display name ([Display(Name)] or [Description]) of the enum member named by the
        /// string; the string itself when the member has none or does not exist.
        /// </summary>
        public static string GetValueDisplayName<TEnum>(this string value)
            where TEnum : struct, Enum
        {
            if (string.IsNullOrEmpty(value) || !Enum.TryParse<TEnum>(value, out var parsed))
                return value;

            var field = typeof(TEnum).GetField(parsed.ToString());
            if (field == null)
                return value;

            var display = field.GetCustomAttribute<DisplayAttribute>();
            if (display != null)
                return display.GetName() ?? value;

            return field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value;
        }

        /// <summary>
        /// Opens the address with the program the system has for it (the default browser for web
        /// addresses); false when it is no absolute address or could not be opened.
        /// </summary>
        public static bool TryOpenUriWithDefaultBrowser(this string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var parsed))
                return false;

            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(parsed.AbsoluteUri) { UseShellExecute = true });
                return true;
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception or InvalidOperationException or PlatformNotSupportedException)
            {
                return false;
            }
        }
    }
}
