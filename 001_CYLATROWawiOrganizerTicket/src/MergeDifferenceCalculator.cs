/*
 * Lists the names of ticket properties whose values differ between a merge target and the ticket
 * to be merged. Only the customer is compared, and TicketPropertyToDisplayNameMapper later turns
 * the names into messages.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    internal static class MergeDifferenceCalculator
    {
        [CanBeNull]
        public static List<string> GetDifferingProperties(Core.Domain.Ticket.Ticket ticketDestination, Core.Domain.Ticket.Ticket ticketToMerge)
        {
            // Merging a ticket with itself is refused with a localized ArgumentException.
            if (ticketDestination.Key.Equals(ticketToMerge.Key))
            {
                throw new ArgumentException(CYLATRO_Wawi_Organizer_Ticket
                    .TicketZusammenfuehren_Fehlermeldung_SelbeTickets);
            }

            var differingProperties = new List<string>();

            if (DoesCustomerDiffer(ticketDestination, ticketToMerge))
            {
                differingProperties.Add(nameof(Core.Domain.Ticket.Ticket.Customer));
            }

            return differingProperties;
        }


        /// <summary>
        /// No customer on either side counts as equal, and a customer on only one side differs.
        /// When both tickets have a customer, their customer keys are compared.
        /// </summary>
        private static bool DoesCustomerDiffer(Core.Domain.Ticket.Ticket ticketDestination, Core.Domain.Ticket.Ticket ticketToMerge)
        {
            bool bothHaveCustomer = ticketDestination.HasCustomer() && ticketToMerge.HasCustomer();
            bool noneHasCustomer = !ticketDestination.HasCustomer() && !ticketToMerge.HasCustomer();

            if (noneHasCustomer) return false;

            return !bothHaveCustomer || !ticketDestination.GetCustomerKey().Equals(ticketToMerge.GetCustomerKey());
        }
    }
}
