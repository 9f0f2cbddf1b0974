/*
 * Chooses how a status entry is drawn. For a TicketListStatusItemViewModel it returns the template
 * assigned for that entry's status; anything else falls back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    public class StatusItemTemplateSelector : DataTemplateSelector

    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var tliviewModel = item as TicketListStatusItemViewModel;

            if (tliviewModel != null)
            {
                switch (tliviewModel.Status)
                {
                    case TicketListStatusItemStatus.IndeterminateRunning:
                        return IndeterminateRunningTemplate;
                    case TicketListStatusItemStatus.DeterminateRunning:
                        return DeterminateRunningTemplate;
                    case TicketListStatusItemStatus.Failed:
                        return FailedTemplate;
                    // Any other status gets the base result, which for DataTemplateSelector is
                    // null, so WPF falls back to its default presentation.
                    default:
                        break;
                }
            }
            return base.SelectTemplate(item, container);
        }

        /// <summary>
        /// These templates are assigned from outside; if one is left unset, its status also yields
        /// null.
        /// </summary>
        public DataTemplate FailedTemplate { get; set; }
        public DataTemplate IndeterminateRunningTemplate { get; set; }
        public DataTemplate DeterminateRunningTemplate { get; set; }


    }
}
