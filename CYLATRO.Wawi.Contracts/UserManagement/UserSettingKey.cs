namespace CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// Names a setting stored per user.
/// </summary>
public enum UserSettingKey
{
    KundenHistorieFilterSettings,
    AuftragsHistorieFilterSettings,
}
