/*
 * Chooses a status item's data template from its Status. The two running states get their own
 * templates, and every other Status value gets FailedTemplate. The three templates are assigned
 * through its properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

public class StatusItemTemplateSelector : DataTemplateSelector
{
    public DataTemplate FailedTemplate { get; set; }
    public DataTemplate IndeterminateRunningTemplate { get; set; }
    public DataTemplate DeterminateRunningTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        var s = item as TicketListStatusItemViewModel;
        if (s != null)
        {
            return s.Status switch
            {
                TicketListStatusItemStatus.IndeterminateRunning => IndeterminateRunningTemplate,
                TicketListStatusItemStatus.DeterminateRunning => DeterminateRunningTemplate,
                _ => FailedTemplate,
            };
        }

        // Any item that is not a TicketListStatusItemViewModel gets the base selector's choice,
        // which is null by default.
        return base.SelectTemplate(item, container);
    }
}
