/*
 * Turns a status row's validity flag into the icon shown for it: true maps to the OK icon,
 * anything else to the error icon.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using DevExpress.Xpf.Core;
using CYLATRO.Wawi.Style.Controls.Iconic;
using System;
using System.Globalization;
using System.Windows.Data;

public class BoolToStatusValidationResultConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
        if(value is bool result){
            return result ? FontIcons.OK : FontIcons.Error;
        }
        return FontIcons.Error;
    }

    /// <summary>
    /// Binding is one-way; converting an icon back into a flag is not supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
