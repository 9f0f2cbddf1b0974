/*
 * Defines the button rows offered for attaching a Vorgang: an empty abstract base, and the row for
 * an already assigned Vorgang. That row carries its label, the attach command and the Vorgang
 * itself.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public abstract class AttachmentVorgangButtonViewModelBase : WawiViewModelBase
    {
        protected AttachmentVorgangButtonViewModelBase()
        {
        }
    }

    public sealed class AttachZugeordneterVorgangButtonViewModel : AttachmentVorgangButtonViewModelBase
    {
        /// <summary>
        /// The constructor is internal, so only this assembly builds these rows. All three values
        /// are kept as given.
        /// </summary>
        internal AttachZugeordneterVorgangButtonViewModel
        (
            string vorgangsname,
            AttachVorgangCommand attachCommand,
            ZugeordneterVorgang vorgang
        )
        {
            Vorgangsname = vorgangsname;
            AttachCommand = attachCommand;
            Vorgang = vorgang;
        }

        public string Vorgangsname { get; }
        public AttachVorgangCommand AttachCommand { get; }
        public ZugeordneterVorgang Vorgang { get; }
    }
}
