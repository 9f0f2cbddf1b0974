using System.Reflection;

namespace CYLATRO.Framework.Core.Tools.Reflection
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The assembly's company attribute, or null when it has none.
        /// </summary>
        public static string Company(this Assembly assembly)
        {
            return assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
        }

        /// <summary>
        /// The assembly's informational version attribute, or null when it has none.
        /// </summary>
        public static string InformationalVersion(this Assembly assembly)
        {
            return assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
        }
    }
}
