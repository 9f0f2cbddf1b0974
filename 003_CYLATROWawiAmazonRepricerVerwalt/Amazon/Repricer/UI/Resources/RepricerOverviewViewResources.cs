/*
 * Reads the repricer overview's texts from the embedded resources of this assembly.
 */
using System.Resources;

namespace CYLATRO.Wawi.Amazon.Repricer.UI.Resources
{
    /// <summary>
    /// Texts of the repricer overview (RepricerOverviewViewResources.resx).
    /// </summary>
    public static class RepricerOverviewViewResources
    {
        public static ResourceManager ResourceManager { get; } =
            new ResourceManager("CYLATRO.Wawi.Amazon.Repricer.UI.Resources.RepricerOverviewViewResources", typeof(RepricerOverviewViewResources).Assembly);

        /// <summary>
        /// The resource key is the property's own name, so renaming the property breaks the lookup;
        /// a missing key gives null.
        /// </summary>
        public static string Allgemein_MessageBox_Speichern_Caption => ResourceManager.GetString(nameof(Allgemein_MessageBox_Speichern_Caption));
    }
}
