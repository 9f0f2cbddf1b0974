/*
 * Chooses the editor template for the recipient input dialog from the view model's EditorType:
 * Email gets EmailTemplate and Telephone gets TelephoneNumberTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public class OutputChannelRecipientInputEditorSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is OutputChannelRecipientInputViewModel inputViewModel)
            {
                switch (inputViewModel.Type)
                {
                    case EditorType.Email:
                        return EmailTemplate;
                    case EditorType.Telephone:
                        return TelephoneNumberTemplate;
                }
            }

            // Any other EditorType, or an item that is not the input view model, yields null, so
            // this selector picks no template.
            return null;
        }

        public DataTemplate EmailTemplate { get; set; }

        public DataTemplate TelephoneNumberTemplate { get; set; }
    }
}
