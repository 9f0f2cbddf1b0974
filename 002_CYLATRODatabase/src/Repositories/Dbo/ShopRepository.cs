using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <inheritdoc cref="ShopEntity"/>
    public class ShopRepository : ShopRepositoryBase
    {
        #region init

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopRepository".
        /// </summary>
        public ShopRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopRepository".
        /// </summary>
        public ShopRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopRepository".
        /// </summary>
        public ShopRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        #endregion

        /// <summary>
        /// Löscht den Shop
        /// </summary>
        public void Delete(ShopKey shopKey)
        {
            // Only the key is set on the entity, because the base delete needs just the key to
            // find the row.
            base.Delete(new List<ShopEntity> {new ShopEntity {ShopKey = shopKey}});
        }

        /// <summary>
        /// Gibt alle Shops des angegebenen Typs zurück
        /// </summary>
        public IList<ShopEntity> FindByTyp(ShopEntity.ShopTyp shopTyp)
        {
            // The enum is cast to byte so its number, not its name, goes into the SQL.
            return GetConnection().FindAllWhere<ShopEntity>($"WHERE nTyp = {(byte) shopTyp}");
        }

        /// <summary>
        /// Gibt alle Shops des angegebenen Typs zurück, die gesperrt bzw. nicht gesperrt sind.
        /// </summary>
        public IList<ShopEntity> FindByTypAndGesperrt(ShopEntity.ShopTyp shopTyp, bool gesperrt)
        {
            // The flag is written into the SQL as 1 or 0 to match the nGesperrt column.
            return GetConnection().FindAllWhere<ShopEntity>($"WHERE nTyp = {(byte) shopTyp} AND nGesperrt = {(gesperrt ? 1 : 0)}");
        }

        /// <summary>
        /// Entfernt alle Eintäge aus den Tabellen für die eine kShop Spalte bestehen, wenn kShop = @kShop.
        /// </summary>
        /// <param name="shopKeys"></param>
        /// <exception cref="Exception"></exception>
        public void ResetWebshop(IEnumerable<ShopKey> shopKeys)
        {
            // Null and unsaved keys are skipped, so only stored shop ids reach the delete
            // statements.
            ResetWebshop(shopKeys.Where(key => !key.IsNullOrNew()).Select(key => key.kShop));
        }

        /// <summary>
        /// Entfernt alle Eintäge aus den Tabellen für die eine kShop Spalte bestehen, wenn kShop = @kShop.
        /// </summary>
        /// <param name="shopIds"></param>
        /// <exception cref="Exception"></exception>
        public void ResetWebshop(IEnumerable<int> shopIds)
        {
            IDatabaseConnection connection = GetConnection();

            using IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                // One parameter per id, named by position; the same list is passed to every
                // statement below.
                var parameters = shopIds.Select((id, index) => DbValue.Create($"@p{index}", id)).ToList();
                if (parameters.Count == 0)
                {
                    return;
                }
                // For ids 7 and 9 this gives "@p0, @p1", which is placed into each IN list.
                string shops = string.Join(", ", parameters.Select(p => p.ParameterName));
                
                connection.ExecuteNonQuery($"DELETE FROM dbo.tInetAdresseShop WHERE tInetAdresseShop.kShop IN ({shops})", parameters); // tInetAdresseShop, tShopEntity
                connection.ExecuteNonQuery($"DELETE FROM dbo.tInetKundeShop WHERE tInetKundeShop.kShop IN ({shops})", parameters); // tInetKundeShop, tShopEntity

                connection.ExecuteNonQuery($"DELETE FROM dbo.tQueue WHERE tQueue.kShop IN ({shops})", parameters); // tQueue, tShopEntity
                connection.ExecuteNonQuery($"DELETE FROM dbo.tGlobalsQueue WHERE tGlobalsQueue.kShop IN ({shops})", parameters); // tGlobalsQueue, tShopEntity
                // Orders are kept but unlinked from the shop by setting both shop columns to 0
                // instead of deleting them.
                connection.ExecuteNonQuery($"UPDATE Verkauf.tAuftrag SET kShopauftrag = 0, kShop = 0 WHERE tAuftrag.kShop IN ({shops})", parameters); // Verkauf.tAuftrag, tShopEntity

                // Commit runs only after all five statements succeed, so the shop's linked data is
                // cleared completely or not at all.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                try
                {
                    transaction.Rollback();
                }
                catch (Exception innerEx)
                {
                    // If the rollback also fails, both the original error and the rollback error
                    // are raised together so neither is lost.
                    throw new AggregateException(new[] {ex, innerEx});
                }

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Prüft, ob für den angegebenen Shop Internet-Bestellungen existieren.
        /// </summary>
        public bool AnyInetBestellungen(ShopKey key)
        {
            string sql = "SELECT COUNT(*) AS scalar\r\n" +
                         "FROM dbo.tinetbestellung\r\n" +
                         "WHERE tinetbestellung.kShop = @shop;";

            // The count is compared to zero, so any number of matching orders gives true.
            return GetConnection().ExecuteScalar<int>(sql, new DbParameter[] {new SqlParameter("shop", key.kShop)}) > 0;
        }

        #region helper

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string AddParameter(object value, List<DbParameter> parameters)
        {
            // The name uses the current list count, so the first value becomes @P_0 and the second
            // @P_1.
            var parameter = new SqlParameter($"@P_{parameters.Count}", value);
            parameters.Add(parameter);
            return parameter.ParameterName;
        }

        #endregion
    }
}
