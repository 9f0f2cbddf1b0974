/*
 * Writes the result of a VAT id check as one history row of a stored customer. The row carries the
 * current user's key, read from the injected account service at the time of writing, and the
 * database server's current time. A new connection is opened for the write and disposed when the
 * method ends.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database;
using CYLATRO.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Editors.Services;

/// <summary>
/// Writes entries into dbo.tHistorie in the name of the current user.
/// </summary>
internal class HistorieWriterService : IHistorieWriterService
{
    private readonly IUserAccountService _userAccountService;

    public HistorieWriterService(IUserAccountService userAccountService)
    {
        _userAccountService = userAccountService;
    }

    /// <summary>
    /// A customer key that is null or new ends the call without a query. A null result is stored as
    /// an empty text. The type UstIdnrPruefung makes the history reader build a
    /// UstIdPruefenEntryModel for this row.
    /// </summary>
    public void UstIdPruefungErgebnis(KundeKey kundeKey, string ergebnis)
    {
        // A customer not stored yet has no history to write to.
        if (kundeKey.IsNullOrNew())
        {
            return;
        }

        using var connection = DbConnectionManager.Current.GetDbConnection();
        connection.ExecuteNonQuery(
            "INSERT INTO dbo.tHistorie (nTyp, kKunde, kBenutzer, dErstellt, cText) VALUES (@nTyp, @kKunde, @kBenutzer, GETDATE(), @cText)",
            new
            {
                nTyp = (int)HistoryTyp.UstIdnrPruefung,
                kKunde = kundeKey.kKunde,
                kBenutzer = _userAccountService.CurrentUser.BenutzerKey.kBenutzer,
                cText = ergebnis ?? string.Empty
            });
    }
}
