using DevExpress.Xpf.Core.Serialization;

namespace CYLATRO.Wawi.ListView.Serialization;

/// <summary>
/// Handles the Event XtraShouldSerializeCollectionItem
/// </summary>
internal static class DXSerializationHandler
{
    /// <summary>
    /// Prevents serializing of collection items.
    /// </summary>
    /// <param name="sender">Object that send the event.</param>
    /// <param name="e">Parameters that are passed by the event.</param>
    internal static void HandleShouldSerializeCollection(object sender, XtraShouldSerailizeCollectionItemEventArgs e)
    {
        // Collection items are never written to the serialized layout.
        e.ShouldSerailize = false;
        e.Handled = true;
    }

    /// <summary>
    /// Allows only the FormatConditions property.
    /// </summary>
    /// <param name="sender">Object that send the event.</param>
    /// <param name="e">Parameters that are passed by the event.</param>
    internal static void HandleAllowProperty(object sender, AllowPropertyEventArgs e)
    {
        // Every property except FormatConditions is excluded from serialization.
        e.Allow = IsFormatConditionProperty(e);
        e.Handled = true;
    }

    /// <summary>
    /// Checks if the property of the event is the FormatConditions property.
    /// </summary>
    /// <param name="e">Parameters that are passed by the event.</param>
    internal static bool IsFormatConditionProperty(AllowPropertyEventArgs e)
    {
        // A null property is treated as not FormatConditions and is therefore excluded.
        return e.Property != null && e.Property.Name == "FormatConditions";
    }

    /// <summary>
    /// Checks if the dependency property is the FormatConditions property.
    /// </summary>
    /// <param name="dp">Dependency property</param>
    internal static bool IsFormatConditionProperty(System.Windows.DependencyProperty dp)
    {
        return dp.Name == "FormatConditions";
    }
}
