using CYLATRO.Wawi.FeatureFlags.Core.Contracts;

namespace CYLATRO.Wawi.ListView.Contracts.ListViewEditor
{
    /// <summary>
    /// The feature flags of the list views.
    /// </summary>
    public static class ListViewFeatures
    {
        public static readonly FeatureFlag ListViewTestAutomationFeature = new FeatureFlag("ListViewTestAutomation");
    }
}
