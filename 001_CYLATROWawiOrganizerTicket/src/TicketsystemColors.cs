/*
 * Shared colour brushes for the ticket list and agent badges. Priorities, seen and unseen row
 * elements, and assignee and reader badges each get their own properties. Every property is
 * expression-bodied, so each read parses the hex string again and returns a new, separately frozen
 * brush.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using CYLATRO.WPF.Extensions;
using System.Windows.Media;

public static class TicketsystemColors
{
    /// <summary>
    /// Parses the hex string with HexadecimalStringToColor, then freezes the brush. A frozen brush
    /// cannot be changed afterwards and may be used from any thread.
    /// </summary>
    private static SolidColorBrush BuildFrozenBrushFrom(string hex)
    {
        SolidColorBrush solidColorBrush = new SolidColorBrush(hex.HexadecimalStringToColor());
        solidColorBrush.Freeze();
        return solidColorBrush;
    }
    public static class Ticketlist
    {
        /// <summary>
        /// Each access allocates a new brush, so two reads of the same property never return the
        /// same object. Comparing by reference or changing one instance has no effect on the next
        /// read.
        /// </summary>
        public static SolidColorBrush PriorityHighBrush => BuildFrozenBrushFrom("CF0000");
        public static SolidColorBrush PriorityMediumBrush => BuildFrozenBrushFrom("888888");
        public static SolidColorBrush PriorityLowBrush => BuildFrozenBrushFrom("8BC34A");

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
        
        /// <summary>
        /// Has every member name of SeenColors plus SquareWood, which exists only here; code
        /// switching between the two classes cannot look up SquareWood for seen entries.
        /// </summary>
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
    /// Foreground and background pairs for agent badges, one pair for the assignee and one for
    /// readers.
    /// </summary>
    public static class Agents
    {
        public static class Assignee
        {
            /// <summary>
            /// Unlike the list colours, these two strings have eight hex digits instead of six;
            /// HexadecimalStringToColor parses both lengths.
            /// </summary>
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
