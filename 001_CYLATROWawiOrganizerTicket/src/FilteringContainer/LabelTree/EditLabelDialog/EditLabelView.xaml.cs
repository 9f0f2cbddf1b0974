using System.Windows.Controls;
using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using DevExpress.Xpf.Editors;
// ReSharper disable Mvvm.ViewNotResolved
// ReSharper disable ConstagiSty.InvalidType
// ReSharper disable InconsistentNaming

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    /// <summary>
    /// Interaction logic for EditLabelView.xaml
    /// </summary>
    public partial class EditLabelView : UserControl, IViewFor<EditLabelDialogViewModel>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EditLabelView"/>-Klasse.
        /// </summary>
        public EditLabelView()
        {
            // The name box updates on every keystroke, so validation sees the current text.
            this.InitializeComponent();
        }
    }
}
