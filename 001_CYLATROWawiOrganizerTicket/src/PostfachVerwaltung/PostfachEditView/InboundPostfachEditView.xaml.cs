/*
 * Code-behind for a WPF UserControl whose only work is loading its XAML-defined layout through
 * InitializeComponent in the constructor.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailPostfachForms;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    /// <summary>
    /// Interaktionslogik für InboundPostfachEditView.xaml
    /// </summary>
    public partial class InboundPostfachEditView : UserControl
    {
        public InboundPostfachEditView()
        {
            InitializeComponent();
        }
    }
}
