/*
 * Combines the values of a multi-binding into one object. Convert returns a shallow copy of the
 * values array, with the same elements in binding order. ConvertBack throws NotSupportedException,
 * so the converter only works in one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.View.Templates;

    internal class WorkflowEntryOeffnenMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
