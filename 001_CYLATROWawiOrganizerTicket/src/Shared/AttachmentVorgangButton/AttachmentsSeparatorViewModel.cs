// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton
{
    public class AttachmentsSeparatorViewModel : AttachmentVorgangButtonViewModelBase
    {
        /// <summary>
        /// The constructor is internal, so only this assembly creates separators; they are shown
        /// through the selector's default separator template.
        /// </summary>
        internal AttachmentsSeparatorViewModel()
        {
        }
    }
}
