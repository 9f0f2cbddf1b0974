/*
 * Immutable list entry that pairs a display label with a maximum entry count.
 */
namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;

public class FilterHistorieCountViewModel(string displayName, int count)
{
    public string DisplayName { get; } = displayName;

    public int Count { get; } = count;
}
