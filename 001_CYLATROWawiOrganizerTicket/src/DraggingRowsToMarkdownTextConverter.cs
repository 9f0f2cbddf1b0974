/*
 * Builds the German hint shown while rows are dragged over a label. The dragged row count comes in
 * as the bound value and the drop target kind as the converter parameter, and only one-way
 * conversion is offered.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Style.AttachedProperties;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class DraggingRowsToMarkdownTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CodeGuard.ArgumentNotNull(value, nameof(value));
            CodeGuard.ArgumentNotNull(parameter, nameof(parameter));


            // Both casts throw when the binding passes anything other than a boxed int and a
            // DragDropDestiny.
            int count = (int) value;
            var dragDropDestiny = (DragDropDestiny) parameter;

            switch (dragDropDestiny)
            {
                case DragDropDestiny.MoveToLabel:
                    // Only this text uses the count, so 3 rows give "diese 3 Ticket(s)". The add
                    // text and the default text for any other value ignore it.
                    return
                        $"Loslassen, um diese {count} Ticket(s) in dieses Label zu verschieben.\r\nSTRG drücken und halten, um dieses Label stattdessen hinzuzufügen.";
                case DragDropDestiny.AddToAllowedLabels:
                    return
                        $"Loslassen, um dieses Label den Tickets hinzuzufügen.\r\nSTRG loslassen, um die Tickets stattdessen in dieses Label zu verschieben.";

                default:
                    return "Das Drag&Drop dieser Elemente wird an dieser Stelle nicht unterstützt.";
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
