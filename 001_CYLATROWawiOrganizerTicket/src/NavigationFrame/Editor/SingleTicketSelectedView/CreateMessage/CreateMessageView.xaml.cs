using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    /// <inheritdoc />
    ///<inheritdoc cref="UserControl"/>
    /// <inheritdoc cref="IViewFor{T}"/>
    public partial class CreateMessageView : IViewFor<CreateMessageViewModel>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CreateMessageView"/> Klasse.
        /// </summary>
        public CreateMessageView()
        {
            // Builds the XAML-declared content; the view model is supplied through IViewFor.
            this.InitializeComponent();
        }
    }
}
