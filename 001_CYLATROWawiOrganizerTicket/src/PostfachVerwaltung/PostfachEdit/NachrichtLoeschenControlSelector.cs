/*
 * Picks the deletion-option template for an incoming mailbox view model by its selected protocol.
 * It uses the POP3 template for POP3 and the IMAP template for any other protocol; any other item
 * goes to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public class NachrichtLoeschenControlSelector : DataTemplateSelector
{
    public DataTemplate ImapContentTemplate { get; set; }
    public DataTemplate Pop3ContentTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is EingangspostfachViewModel postfachViewmodel)
        {
            return postfachViewmodel.SelectedProtocolViewModel.Protocol == Protocol.Pop3
                ? Pop3ContentTemplate
                : ImapContentTemplate;
        }

        return base.SelectTemplate(item, container);
    }
}
