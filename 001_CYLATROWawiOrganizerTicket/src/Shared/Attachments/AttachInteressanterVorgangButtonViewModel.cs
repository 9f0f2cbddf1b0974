/*
 * Holds what a button needs to attach one InteressanterVorgang: its display name, the command that
 * attaches it and the Vorgang itself. All three are fixed at construction, and only this assembly
 * can create one.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

public sealed class AttachInteressanterVorgangButtonViewModel : AttachmentVorgangButtonViewModelBase
{
    internal AttachInteressanterVorgangButtonViewModel(string vorgangsname,
        AttachVorgangCommand attachCommand,
        InteressanterVorgang vorgang)
    {
        Vorgangsname = vorgangsname;
        AttachCommand = attachCommand;
        Vorgang = vorgang;
    }

    public string Vorgangsname { get; }
    public AttachVorgangCommand AttachCommand { get; }
    public InteressanterVorgang Vorgang { get; }
}
