/*
 * Turns a dragged-row count and a drag-drop target into tooltip text taken from the resources. It
 * works for one-way bindings only, since ConvertBack throws.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Style.AttachedProperties;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public class DraggingRowsToMarkdownTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both arguments must be non-null, because the casts below unbox them as int and
            // DragDropDestiny.
            CodeGuard.ArgumentNotNull(value, nameof(value));
            CodeGuard.ArgumentNotNull(parameter, nameof(parameter));

            int rowCount = (int)value;
            DragDropDestiny dragDropDestiny = (DragDropDestiny)parameter;
            // Only TicketObjects uses the count: for example, 3 dragged rows are formatted into
            // the move tooltip as 3. TicketGroups gets a fixed add text, and any other target gets
            // the not-supported text.
            switch (dragDropDestiny)
            {
                case DragDropDestiny.TicketObjects:
                    return string.Format(Resources.Gruppenliste_DragDrop_Verschieben_Tooltip, rowCount);
                case DragDropDestiny.TicketGroups:
                    return Resources.Gruppenliste_DragDrop_Hinzufügen_Tooltip;
                default:
                    return Resources.Gruppenliste_DragDrop_NichtUnterstuetzt_Tooltip;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
