/*
 * Bundles a Vorgangsname, an AttachVorgangCommand and a Vorgang, set once by the constructor and
 * exposed as get-only properties.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public sealed class AttachVorgangButtonViewModel : AttachmentVorgangButtonViewModelBase
    {
        /// <summary>
        /// Internal, so only this assembly can create instances; no argument is checked, so null
        /// values are stored as given.
        /// </summary>
        internal AttachVorgangButtonViewModel(string vorgangsname, AttachVorgangCommand attachCommand,
            Vorgang vorgang)
        {
            this.Vorgangsname = vorgangsname;
            this.AttachCommand = attachCommand;
            this.Vorgang = vorgang;
        }

        public string Vorgangsname { get; }
        public AttachVorgangCommand AttachCommand { get; }
        public Vorgang Vorgang { get; }
    }
}
