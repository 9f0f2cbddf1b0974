using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// Reads and stores settings objects per user and key.
/// </summary>
public interface IUserSettingsService
{
    /// <summary>
    /// The stored setting, or null when the user has none under the key.
    /// </summary>
    T GetUserSetting<T>(BenutzerKey benutzerKey, UserSettingKey key)
        where T : class;

    void SaveUserSetting<T>(T setting, BenutzerKey benutzerKey, UserSettingKey key)
        where T : class;
}
