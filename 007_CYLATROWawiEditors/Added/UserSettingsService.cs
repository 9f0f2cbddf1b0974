/*
 * Reads and writes one settings object per user and setting key, held as JSON text and converted
 * both ways by Newtonsoft.Json. The setting key is stored as its ToString text.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database;
using CYLATRO.Wawi.UserManagement.Contracts;
using Newtonsoft.Json;

namespace CYLATRO.Wawi.Editors.Services;

/// <summary>
/// Stores settings objects per user and key as JSON in dbo.tBenutzerEinstellung.
/// </summary>
internal class UserSettingsService : IUserSettingsService
{
    public T GetUserSetting<T>(BenutzerKey benutzerKey, UserSettingKey key)
        where T : class
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        var json = connection.ExecuteScalar<string>(
            "SELECT cWert FROM dbo.tBenutzerEinstellung WHERE kBenutzer = @kBenutzer AND cSchluessel = @cSchluessel",
            new { kBenutzer = benutzerKey.kBenutzer, cSchluessel = key.ToString() });

        // A missing row, a NULL value or an empty value gives null, so the caller needs its own
        // default.
        return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<T>(json);
    }

    public void SaveUserSetting<T>(T setting, BenutzerKey benutzerKey, UserSettingKey key)
        where T : class
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        // Update then insert, in one batch. When the UPDATE changes no row, @@ROWCOUNT is 0 and a
        // row is inserted. A later save for the same user and key therefore overwrites the value
        // instead of adding a row.
        connection.ExecuteNonQuery(
            "UPDATE dbo.tBenutzerEinstellung SET cWert = @cWert WHERE kBenutzer = @kBenutzer AND cSchluessel = @cSchluessel; " +
            "IF @@ROWCOUNT = 0 INSERT INTO dbo.tBenutzerEinstellung (kBenutzer, cSchluessel, cWert) VALUES (@kBenutzer, @cSchluessel, @cWert)",
            new { kBenutzer = benutzerKey.kBenutzer, cSchluessel = key.ToString(), cWert = JsonConvert.SerializeObject(setting) });
    }
}
