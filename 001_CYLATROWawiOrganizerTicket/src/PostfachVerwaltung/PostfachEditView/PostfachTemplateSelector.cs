/*
 * Chooses the WPF data template for a mailbox entry by its runtime type: an incoming mailbox view
 * model gets the incoming edit template, an outgoing one the outgoing template, and anything else
 * the no-selection template. The three templates are settable properties that must be assigned
 * before selection takes place, otherwise null is returned.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    public class PostfachTemplateSelector : DataTemplateSelector
    {
        #region Methods

        public override DataTemplate SelectTemplate(object   item,
                                                    DependencyObject container)
        {
            switch (item)
            {
                case EingangspostfachViewModel _:
                    return EingangspostfachEditTemplate;
                case AusgangspostfachViewModel _:
                    return AusgangspostfachEditTemplate;
                // Null also lands here, because type patterns never match null.
                default:
                    return KeineAuswahlTemplate;
            }
        }

        #endregion

        #region Properties

        public DataTemplate EingangspostfachEditTemplate { get; set; }

        public DataTemplate AusgangspostfachEditTemplate { get; set; }

        public DataTemplate KeineAuswahlTemplate { get; set; }

        #endregion
    }
}
