/*
 * Concrete history entry with no extra members, shown with GenericTextTemplate.
 */
namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class GenericHistoryViewModel : HistoryItemViewModelBase
{
}
