/*
 * One-way WPF converter that turns a collection of ticket group entities into a
 * MultiGruppeViewModel for display; ConvertBack always throws.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;


namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Converters
{
    public class GruppenCollectionToMultiGruppeViewModelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not an ICollection<TicketGruppenEntity>, including null, becomes an
            // empty list, so a MultiGruppeViewModel is returned in every case.
            var gruppen = value as ICollection<TicketGruppenEntity>;

            return new MultiGruppeViewModel(new ObservableDataSource<GruppeViewModel>(
                gruppen?.Select(x =>
                {
                    // Displayname fills both the name argument and the last argument, and
                    // ColorCode is wrapped as a HexadecimalColor without being checked here.
                    return new GruppeViewModel(new LabelKey(x.LabelKey), x.Displayname, new HexadecimalColor(x.ColorCode), x.Displayname);
                }).ToList() ?? new List<GruppeViewModel>()));
           
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
