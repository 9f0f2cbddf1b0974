/*
 * Turns the number of dragged ticket-list rows into the drop tooltip text, with the kind of drop
 * target given as the converter parameter; it works one way only, and ConvertBack throws.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using DevExpress.Xpf.Grid.DragDrop;
    using Framework.UI.WPF.AttachedProperties;
    using CYLATRO.Shared.Extensions;
    using Properties;

    public class DraggingRowsToMarkdownTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CodeGuard.ArgumentNotNull(value, nameof(value));
            CodeGuard.ArgumentNotNull(parameter, nameof(parameter));

            // The casts throw unless the bound value is a boxed int and the parameter a
            // DragDropDestiny.
            var numberOfDraggedRows = (int)value;
            var item = (DragDropDestiny)parameter;

            // Only MoveToGroup uses the count, as the first format argument; any value other than
            // the two named kinds gets the not-supported text.
            return item switch
            {
                DragDropDestiny.MoveToGroup => string.Format(Resources.Gruppenliste_DragDrop_Verschieben_Tooltip, numberOfDraggedRows),
                DragDropDestiny.AddToGroup => Resources.Gruppenliste_DragDrop_Hinzufügen_Tooltip,
                _ => Resources.Gruppenliste_DragDrop_NichtUnterstuetzt_Tooltip
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
