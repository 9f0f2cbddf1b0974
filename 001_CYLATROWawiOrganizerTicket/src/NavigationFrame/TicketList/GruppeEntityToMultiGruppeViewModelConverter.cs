/*
 * Builds a MultiGruppeViewModel from a ticket's group entities, creating one GruppeViewModel per
 * entity; ConvertBack is not supported.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public class GruppeEntityToMultiGruppeViewModelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A MultiGruppeViewModel is returned in every case. If the input is null, empty, or
            // not an ICollection<TicketGruppenEntity>, it simply holds no groups.
            var groups = new ObservableDataSource<GruppeViewModel>();
            if (value is ICollection<TicketGruppenEntity> ticketGruppenEntities && ticketGruppenEntities.Count > 0)
            {
                // Each entity's LabelKey and ColorCode are wrapped in LabelKey and
                // HexadecimalColor, and its Displayname is passed in both the second and the
                // fourth position.
                groups.AddRange(ticketGruppenEntities.Select(labelEntity =>
                    new GruppeViewModel(new LabelKey(labelEntity.LabelKey), labelEntity.Displayname, new HexadecimalColor(labelEntity.ColorCode), labelEntity.Displayname)));
            }

            return new MultiGruppeViewModel(groups);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
