/*
 * Maps a nullable bool to a DevExpress inplace EditMode and back: true gives InplaceActive, false
 * or null gives InplaceInactive, and only InplaceActive converts back to true.
 */
using System;
using System.Windows.Data;
using DevExpress.Xpf.Editors;

namespace CYLATRO.Wawi.Editors.Historie.View.Converter;

internal class InplaceEditModeToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return ((bool?)value ?? false) ? EditMode.InplaceActive : EditMode.InplaceInactive;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return ((EditMode?)value ?? EditMode.InplaceInactive) == EditMode.InplaceActive;
    }
}
