/*
 * Holds the history part of the filter: one flag per history category plus a maximum age and a
 * maximum entry count, each chosen from a fixed list. Setters raise the argument-free
 * SettingsChanged so that a listener can rebuild the whole filter. Update loads stored settings
 * into the backing fields without raising it. Both selections stay null until Update or a binding
 * sets them.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;

public class FilterHistorieViewModel : DeprecatedViewModelBase
{
    private FilterHistorieAgeViewModel _selectedMaxAge;
    private FilterHistorieCountViewModel _selectedMaxCount;
    private bool _showAuftrag;
    private bool _showVersand;
    private bool _showRetoure;
    private bool _showRechnung;
    private bool _showZahlung;
    private bool _showKunde;
    private bool _showSonstiges;
    private bool _showWorkflows;
    private bool _showEinkauf;
    public FilterHistorieViewModel()
    {
        // Age choices in display order; the last entry carries TimeSpan.MaxValue, the largest
        // possible age. Update falls back to the first entry, 30 days, for any stored age that is
        // not in this list.
        MaxAgeEntries = new List<FilterHistorieAgeViewModel>
        {
            new(Resources.FilterHistorieViewModel_MaxAlter_30Tage, TimeSpan.FromDays(30)),
            new(Resources.FilterHistorieViewModel_MaxAlter_60Tage, TimeSpan.FromDays(60)),
            new(Resources.FilterHistorieViewModel_MaxAlter_90Tage, TimeSpan.FromDays(90)),
            new(Resources.FilterHistorieViewModel_MaxAlter_Alle, TimeSpan.MaxValue),
        };

        // Count choices; the last entry's count is 500, which is the largest count a filter built
        // from these entries can carry.
        MaxCountEntries = new List<FilterHistorieCountViewModel>
        {
            new(Resources.FilterHistorieViewModel_MaxEintraege_30, 30),
            new(Resources.FilterHistorieViewModel_MaxEintraege_60, 60),
            new(Resources.FilterHistorieViewModel_MaxEintraege_Alle, 500),
        };
    }

    internal event Action? SettingsChanged;

    public List<FilterHistorieAgeViewModel> MaxAgeEntries { get; }
    public List<FilterHistorieCountViewModel> MaxCountEntries { get; }

    /// <summary>
    /// Every Show flag follows this pattern: the event fires only when SetField reports a change,
    /// so assigning the current value again triggers no rebuild.
    /// </summary>
    public bool ShowAuftrag
    {
        get => _showAuftrag;
        set
        {
            if (SetField(ref _showAuftrag, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowVersand
    {
        get => _showVersand;
        set
        {
            if (SetField(ref _showVersand, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowRetoure
    {
        get => _showRetoure;
        set
        {
            if (SetField(ref _showRetoure, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowRechnung
    {
        get => _showRechnung;
        set
        {
            if (SetField(ref _showRechnung, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowZahlung
    {
        get => _showZahlung;
        set
        {
            if (SetField(ref _showZahlung, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowKunde
    {
        get => _showKunde;
        set
        {
            if (SetField(ref _showKunde, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowSonstiges
    {
        get => _showSonstiges;
        set
        {
            if (SetField(ref _showSonstiges, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowWorkflows
    {
        get => _showWorkflows;
        set
        {
            if (SetField(ref _showWorkflows, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public bool ShowEinkauf
    {
        get => _showEinkauf;
        set
        {
            if (SetField(ref _showEinkauf, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public FilterHistorieAgeViewModel SelectedMaxAge
    {
        get => _selectedMaxAge;
        set
        {
            if (SetField(ref _selectedMaxAge, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    public FilterHistorieCountViewModel SelectedMaxCount
    {
        get => _selectedMaxCount;
        set
        {
            if (SetField(ref _selectedMaxCount, value))
            {
                SettingsChanged?.Invoke();
            }
        }
    }

    /// <summary>
    /// Applies stored settings without feedback. Fields are assigned directly and bypass the
    /// setters, so SettingsChanged never fires while loading, and the property notification after
    /// each field lets bound controls show the new value.
    /// </summary>
    public void Update(HistorieFilterSettings settings)
    {
        _showAuftrag = settings.ShowHistoryAuftrag;
        RaisePropertiesChanged(nameof(ShowAuftrag));

        _showVersand = settings.ShowHistoryVersand;
        RaisePropertiesChanged(nameof(ShowVersand));

        _showRetoure = settings.ShowHistoryRetoure;
        RaisePropertiesChanged(nameof(ShowRetoure));

        _showRechnung = settings.ShowHistoryRechnung;
        RaisePropertiesChanged(nameof(ShowRechnung));

        _showZahlung = settings.ShowHistoryZahlung;
        RaisePropertiesChanged(nameof(ShowZahlung));

        _showKunde = settings.ShowHistoryKunde;
        RaisePropertiesChanged(nameof(ShowKunde));

        _showSonstiges = settings.ShowHistorySonstiges;
        RaisePropertiesChanged(nameof(ShowSonstiges));

        _showWorkflows = settings.ShowHistoryWorkflows;
        RaisePropertiesChanged(nameof(ShowWorkflows));

        _showEinkauf = settings.ShowHistoryEinkauf;
        RaisePropertiesChanged(nameof(ShowEinkauf));

        // Stored ages must match an entry exactly. For example, a stored 45 days finds no entry
        // and selects the 30-day entry, and any later change then reports 30 days rather than 45.
        _selectedMaxAge = MaxAgeEntries.FirstOrDefault(x => x.Age == settings.MaxHistoryAge) ?? MaxAgeEntries.First();
        RaisePropertiesChanged(nameof(SelectedMaxAge));

        // Same lookup for the count: a stored 500 selects the last entry, while a stored 100 falls
        // back to the first, 30.
        _selectedMaxCount = MaxCountEntries.FirstOrDefault(x => x.Count == settings.MaxHistoryCount) ?? MaxCountEntries.First();
        RaisePropertiesChanged(nameof(SelectedMaxCount));
    }
}
