/*
 * Specializes a multiple-enum value converter for ticket-list quick filters and returns itself as
 * the markup value, so XAML can reference it inline.
 */
using CYLATRO.Wawi.Mvvm.Converter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Ticketlist;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Converters
{
    [ValueConversion(typeof(IEnumerable<TicketListQuickFilter>), typeof(List<TicketListQuickFilter>))]
    internal sealed class SelectedQuickFilterConverter : MultipleEnumValueConverterBase<TicketListQuickFilter>
    {
        /// <summary>
        /// Returning this instance means each XAML use site gets this converter object directly,
        /// without a resource declaration.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
