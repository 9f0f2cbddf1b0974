/*
 * Wraps a fixed mail protocol for lists; its display label is recomputed on every read.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mailing;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

public class ProtocolViewModel : WawiViewModelBase
{
    internal ProtocolViewModel(Protocol protocol)
    {
        Protocol = protocol;
    }

    public Protocol Protocol { get; }

    public string DisplayName => Protocol.GetDisplayString();
}
