/*
 * Immutable list entry that pairs a display label with a maximum history age.
 */
namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;

public class FilterHistorieAgeViewModel(string displayName, TimeSpan age)
{
    public string DisplayName { get; } = displayName;

    public TimeSpan Age { get; } = age;
}
