/*
 * Answers whether a record still exists by running one primary-key count query per record kind.
 * Each check extracts the key's id and shares PkExists, which opens a connection from the stored
 * factory on every call.
 */
namespace CYLATRO.Wawi.Editors.Historie.Data;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database;
using CYLATRO.Wawi.Editors.Historie;
using System.Threading;

internal class DoesItExistService
{
   private readonly Func<System.Data.IDbConnection> _getDbConnection;

   /// <summary>
   /// By default, connections come from DbConnectionManager.Current.
   /// </summary>
   internal DoesItExistService() : this(DbConnectionManager.Current.GetDbConnection) { }

   /// <summary>
   /// Checks through the connections the factory opens, e.g. of another database.
   /// </summary>
   internal DoesItExistService(Func<System.Data.IDbConnection> getDbConnection) => this._getDbConnection = getDbConnection;

   internal bool AuftragExists(VerkaufAuftragKey key) => this.PkExists(DoesItExistQueries.AuftragExists, key?.kAuftrag);

   internal bool RechnungExists(RechnungKey key) => this.PkExists(DoesItExistQueries.RechnungExists, key?.kRechnung);

   internal bool RetoureExists(RetoureKey key) => this.PkExists(DoesItExistQueries.RetoureExists, key?.kRmRetoure);

   internal bool LieferscheinExists(LieferscheinKey key) => this.PkExists(DoesItExistQueries.LieferscheinExists, key?.kLieferschein);

   internal bool RechnungskorrekturExists(RechnungskorrekturKey key) => this.PkExists(DoesItExistQueries.RechnungskorrekturExists, key?.kGutschrift);

   internal bool LieferantenbestellungExists(LieferantenBestellungKey key) => this.PkExists(DoesItExistQueries.LieferantenbestellungExists, key?.kLieferantenBestellung);

   private bool PkExists(string query, int? pk)
   {
      // A null key gives a null pk here, so the answer is false without opening a connection.
      if (pk is null) { return false; }

      // A fresh connection is opened on each call, and the using declaration disposes it when the
      // method returns.
      using var dbConnection = this._getDbConnection();

      // Any positive scalar counts as existing; for example, 1 gives true and 0 gives false.
      return dbConnection.ExecuteScalar<int>(query, DbValue.Create(DoesItExistQueries.PkParam, pk), default(CancellationToken)) > 0;
   }
}
