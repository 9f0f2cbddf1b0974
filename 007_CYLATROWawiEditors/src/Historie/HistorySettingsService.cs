/*
 * Loads, caches and saves the current user's history filter settings, one set per history context.
 * Get serves a cached value or loads it on a worker thread, falling back to the default when
 * nothing is stored. Save writes through to the user settings first, then updates the cache and
 * raises SettingsChanged so subscribed controllers can react.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.UserManagement.Contracts;
using Task = System.Threading.Tasks.Task;

namespace CYLATRO.Wawi.Editors.Historie;

/// <summary>
/// Carries the context and the settings just saved with SettingsChanged.
/// </summary>
internal class HistorySettingsChangedEventArgs
{
    internal HistorySettingsChangedEventArgs(HistoryContext context, HistorieFilterSettings settings)
    {
        Context = context;
        Settings = settings;
    }

    internal HistoryContext Context { get; }

    internal HistorieFilterSettings Settings { get; }
}

internal class HistorySettingsService
{
    /// <summary>
    /// Per-context cache, filled by both Get and Save.
    /// </summary>
    private readonly ConcurrentDictionary<HistoryContext, HistorieFilterSettings> _dict =
        new();

    private readonly IUserSettingsService _settingsService;

    private readonly IUserAccountService _userService;

    public HistorySettingsService(IUserSettingsService settingsService, IUserAccountService userService)
    {
        _settingsService = settingsService;
        _userService = userService;
    }

    internal event Action<HistorySettingsChangedEventArgs> SettingsChanged;

    /// <summary>
    /// Two calls for an uncached context may both load; the later result replaces the earlier one
    /// in the cache.
    /// </summary>
    public async Task<HistorieFilterSettings> Get(HistoryContext context)
    {
        if (_dict.TryGetValue(context, out var value))
        {
            return value;
        }

        var loaded = await LoadFilterSettingsForCurrentUserAsync(context);
        var settings = loaded ?? HistorieFilterSettings.Default;
        _dict.AddOrUpdate(context, settings, (key, current) => settings);

        return settings;
    }

    /// <summary>
    /// The cache update and the event come only after the write to user settings completes; if the
    /// write throws, neither happens.
    /// </summary>
    public async Task Save(HistoryContext context, HistorieFilterSettings settings)
    {
        await SaveFilterSettingsForCurrentUserAsync(context, settings);
        _dict.AddOrUpdate(context, settings, (key, current) => settings);
        SettingsChanged?.Invoke(new HistorySettingsChangedEventArgs(context, settings));
    }

    private Task<HistorieFilterSettings> LoadFilterSettingsForCurrentUserAsync(HistoryContext context)
    {
        return Task.Run(() =>
        {
            // The current user is read when the task runs, not when Get was called.
            var benutzerKey = _userService.CurrentUser.BenutzerKey;
            var key = SettingsKeyFromContext(context);
            return _settingsService.GetUserSetting<HistorieFilterSettings>(benutzerKey, key);
        });
    }

    private async Task SaveFilterSettingsForCurrentUserAsync(HistoryContext context, HistorieFilterSettings settings)
    {
        await Task.Run(() =>
        {
            var benutzerKey = _userService.CurrentUser.BenutzerKey;
            var key = SettingsKeyFromContext(context);
            _settingsService.SaveUserSetting(settings, benutzerKey, key);
        });
    }

    /// <summary>
    /// Only Kunde and Auftrag have a settings key; any other context throws, and that exception
    /// surfaces through the awaited Get or Save.
    /// </summary>
    private UserSettingKey SettingsKeyFromContext(HistoryContext context)
    {
        return context switch
        {
            HistoryContext.Kunde => UserSettingKey.KundenHistorieFilterSettings,
            HistoryContext.Auftrag => UserSettingKey.AuftragsHistorieFilterSettings,
            _ => throw new InvalidOperationException()
        };
    }
}
