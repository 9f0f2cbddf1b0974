/*
 * Common base of the attach-button and separator entries, so both fit one ObservableDataSource.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton
{
    public abstract class AttachmentVorgangButtonViewModelBase : WawiViewModelBase
    {
    }
}
