/*
 * Combines the notes and history switches with the nested history filter and publishes the full
 * filter as one HistorieFilterSettings value whenever any of them changes through a setter. The
 * constructor subscribes to the nested SettingsChanged, so category and limit changes take the
 * same UpdateFilter path as the two local switches. Update loads stored settings into both levels
 * without publishing anything.
 */
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;

internal class FilterSettingsViewModel : DeprecatedViewModelBase
{
    private bool _showNotizen;
    private bool _showHistorie;

    internal FilterSettingsViewModel()
    {
        Historie = new FilterHistorieViewModel();
        Historie.SettingsChanged += UpdateFilter;
    }

    public event Action<HistorieFilterSettings>? FilterSettingsChanged;

    public FilterHistorieViewModel Historie { get; }

    public bool ShowNotizen
    {
        get => _showNotizen;
        set
        {
            if (SetField(ref _showNotizen, value))
            {
                UpdateFilter();
            }
        }
    }

    public bool ShowHistorie
    {
        get => _showHistorie;
        set
        {
            if (SetField(ref _showHistorie, value))
            {
                UpdateFilter();
            }
        }
    }

    public void Update(HistorieFilterSettings settings)
    {
        _showNotizen = settings.ShowNotes;
        RaisePropertiesChanged(nameof(ShowNotizen));

        _showHistorie = settings.ShowHistory;
        RaisePropertiesChanged(nameof(ShowHistorie));

        Historie.Update(settings);
    }

    private void UpdateFilter()
    {
        var result = BuildCurrentSettings();
        FilterSettingsChanged?.Invoke(result);
    }

    /// <summary>
    /// Takes a fresh snapshot of every current value. The selected count and age entries must be
    /// set, as they are after Update, because Count and Age are read from them.
    /// </summary>
    private HistorieFilterSettings BuildCurrentSettings()
    {
        return new HistorieFilterSettings(
            ShowNotizen,
            ShowHistorie,
            Historie.ShowAuftrag,
            Historie.ShowVersand,
            Historie.ShowRetoure,
            Historie.ShowRechnung,
            Historie.ShowZahlung,
            Historie.ShowKunde,
            Historie.ShowSonstiges,
            Historie.ShowWorkflows,
            Historie.ShowEinkauf,
            Historie.SelectedMaxCount.Count,
            Historie.SelectedMaxAge.Age);
    }
}
