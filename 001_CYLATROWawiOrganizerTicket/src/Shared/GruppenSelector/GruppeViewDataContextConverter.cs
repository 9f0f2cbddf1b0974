/*
 * A one-way WPF converter turns a CheckableGruppeViewModel into a new GruppeViewModel for use as a
 * data context; any other value becomes null, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

public class GruppeViewDataContextConverter : IValueConverter
{
    /// <summary>
    /// A new view model is built on every conversion, with DisplayText passed as both the second
    /// and the fourth argument.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is CheckableGruppeViewModel tag
            ? new GruppeViewModel(tag.GruppeKey, tag.DisplayText, tag.GetModel().Color, tag.DisplayText)
            : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
