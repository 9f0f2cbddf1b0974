/*
 * Carries the display name, the attach command and the ZugeordneterVorgang for one attach button.
 * The internal constructor sets these values once, and AttachVorgangButtonTemplateSelector maps
 * this type to ZugeordneterVorgangDataTemplate.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton
{
    public sealed class AttachZugeordneterVorgangButtonViewModel : AttachmentVorgangButtonViewModelBase
    {
        internal AttachZugeordneterVorgangButtonViewModel(string vorgangsname, AttachVorgangCommand attachCommand, ZugeordneterVorgang vorgang)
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
