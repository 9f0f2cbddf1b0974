/*
 * Reads and switches off the repricer's active tasks per storefront in Repricer.tTask; each method
 * opens its own connection from the current connection manager, runs one parameterized statement
 * and disposes the connection.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Contracts.ApplicationServices.Task;

namespace CYLATRO.Wawi.Amazon.Repricer.ApplicationServices
{
    /// <summary>
    /// The repricer's tasks in Repricer.tTask (see Added/Schema/Repricer.sql).
    /// </summary>
    public class TaskService : ITaskService
    {
        public int CountActiveByPlatform(Platform platform)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();
                // Only rows with nAktiv = 1 are counted; the storefront is sent as its enum
                // number, e.g. Platform.De is 51.
                const string sql = "SELECT COUNT(tTask.kTask) FROM Repricer.tTask WHERE tTask.nPlattform = @platformId AND tTask.nAktiv = 1";
                return connection.ExecuteScalar<int>(sql, new SqlParameter("@platformId", SqlDbType.Int) { Value = (int)platform });
            }
        }

        public void DeactivateAllByPlatform(Platform platform)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();
                // The nAktiv = 1 filter leaves inactive rows untouched, so a second call changes
                // nothing.
                const string sql = "UPDATE Repricer.tTask SET tTask.nAktiv = 0 WHERE tTask.nPlattform = @platformId AND tTask.nAktiv = 1";
                connection.ExecuteNonQuery(sql, new SqlParameter("@platformId", SqlDbType.Int) { Value = (int)platform });
            }
        }
    }
}
