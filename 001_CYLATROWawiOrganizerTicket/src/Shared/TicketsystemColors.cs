/*
 * Central palette of frozen SolidColorBrush instances for the ticket system, grouped into nested
 * static classes. The ticket list has priority brushes and two parallel sets for seen and unseen
 * entries, and there are foreground/background pairs for assignees and readers. Every brush is
 * built by one helper that turns a hex string into a color and freezes the brush.
 */
using System.Windows.Media;
using CYLATRO.WPF.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared;

public static class TicketsystemColors
{
    /// <summary>
    /// Freezing makes the brush read-only, so it can be used from any thread and WPF does not need
    /// to track changes to it. The hex text is passed to ColorExtensions.HexadecimalStringToColor
    /// unchanged.
    /// </summary>
    private static SolidColorBrush BuildFrozenBrushFrom(string hex)
    {
        var brush = new SolidColorBrush(ColorExtensions.HexadecimalStringToColor(hex));
        brush.Freeze();
        return brush;
    }

    public static class Ticketlist
    {
        /// <summary>
        /// These are expression-bodied properties, so every read builds and freezes a new brush. No
        /// instance is cached, and two reads never return the same object.
        /// </summary>
        public static SolidColorBrush PriorityHighBrush => BuildFrozenBrushFrom("CF0000");
        public static SolidColorBrush PriorityMediumBrush => BuildFrozenBrushFrom("888888");
        public static SolidColorBrush PriorityLowBrush => BuildFrozenBrushFrom("8BC34A");

        /// <summary>
        /// SeenColors and UnseenColors use the same member names, so a caller can switch between
        /// the two sets by name. Only UnseenColors has SquareWood.
        /// </summary>
        public static class SeenColors
        {
            public static SolidColorBrush NumberOfMessagesForeground => BuildFrozenBrushFrom("FFFFFF");
            public static SolidColorBrush NumberOfMessagesBackground => BuildFrozenBrushFrom("888888");
            public static SolidColorBrush HasAttachmentsIcon => BuildFrozenBrushFrom("888888");
            public static SolidColorBrush MessageDirectionIcon => BuildFrozenBrushFrom("888888");
            public static SolidColorBrush Subject => BuildFrozenBrushFrom("435A6B");
            public static SolidColorBrush MessageContent => BuildFrozenBrushFrom("606060");
            public static SolidColorBrush CustomerName => BuildFrozenBrushFrom("888888");
            public static SolidColorBrush LieferantName => BuildFrozenBrushFrom("888888");
            public static SolidColorBrush Title => BuildFrozenBrushFrom("435A6B");
        }

        public static class UnseenColors
        {
            public static SolidColorBrush NumberOfMessagesForeground => BuildFrozenBrushFrom("FFFFFF");
            public static SolidColorBrush NumberOfMessagesBackground => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush HasAttachmentsIcon => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush MessageDirectionIcon => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush Subject => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush MessageContent => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush CustomerName => BuildFrozenBrushFrom("435A6B");
            public static SolidColorBrush LieferantName => BuildFrozenBrushFrom("435A6B");
            public static SolidColorBrush Title => BuildFrozenBrushFrom("006EBF");
            public static SolidColorBrush SquareWood => BuildFrozenBrushFrom("006EBF");
        }
    }

    /// <summary>
    /// Foreground and background brush pairs, one pair for an assignee and one for a reader.
    /// </summary>
    public static class Agents
    {
        public static class Assignee
        {
            public static SolidColorBrush ForegroundBrush => BuildFrozenBrushFrom("FF000000");
            public static SolidColorBrush BackgroundBrush => BuildFrozenBrushFrom("FFD2B48C");
        }

        public static class Reader
        {
            public static SolidColorBrush ForegroundBrush => BuildFrozenBrushFrom("F7FAFD");
            public static SolidColorBrush BackgroundBrush => BuildFrozenBrushFrom("006EBF");
        }
    }
}
