using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote
{
    /// <inheritdoc cref="UserControl" />
    /// <inheritdoc cref="IViewFor{T}" />
    public partial class CreateNoteView : IViewFor<CreateNoteViewModel>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CreateNoteView" /> Klasse.
        /// </summary>
        public CreateNoteView()
        {
            // Builds the XAML-declared content; the view model is supplied through IViewFor rather
            // than set here.
            InitializeComponent();
        }
    }
}
