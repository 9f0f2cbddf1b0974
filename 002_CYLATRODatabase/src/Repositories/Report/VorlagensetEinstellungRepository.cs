/*
 * Reads and writes rows of Report.tVorlagensetEinstellung through the base repository's
 * connection. FindAllByBenutzerIdUndRechner filters by user key and machine name. SyncToDatabase
 * reads a change-tracked model list, sends added and modified entities together to CreateOrUpdate
 * with a unique constraint, then deletes the removed ones.
 */
using CYLATRO.Database;
using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.Repositories;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;

#region Header
namespace CYLATRO.Database.Repositories.Report
{
    public class VorlagensetEinstellungRepository : VorlagensetEinstellungRepositoryBase
    {
        #region Constructors

        public VorlagensetEinstellungRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public VorlagensetEinstellungRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public VorlagensetEinstellungRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        #region Finder

        /// <summary>
        /// Both filters are equality matches, and rechnerName is sent as VarChar.
        /// </summary>
        public IList<VorlagensetEinstellungEntity> FindAllByBenutzerIdUndRechner(int benutzerId, string rechnerName)
        {
            return GetConnection().Query<VorlagensetEinstellungEntity>(
                "SELECT * FROM [Report].[tVorlagensetEinstellung] WHERE kBenutzer = @kBenutzer AND cRechnername = @cRechnername",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@kBenutzer", SqlDbType.Int) { Value = benutzerId },
                new SqlParameter("@cRechnername", SqlDbType.VarChar) { Value = rechnerName }
            );
        }

        #endregion

        public void CreateOrUpdate(IEnumerable<VorlagensetEinstellungEntity> entities, IConstraint constraint)
        {
            GetConnection().CreateOrUpdate(entities, constraint);
        }
        #region SyncToDatabase

        public void SyncToDatabase<T>(IList<T> models) where T : IDatabaseProxy<VorlagensetEinstellungEntity>
        {
            // The models list is expected to be one that ChangeTrackingListDecorator can resolve
            // to its tracker; the added, modified and deleted sets all come from that tracker.
            var trackingList = ChangeTrackingListDecorator.FindChangeTrackingDecorator(models);

            // Added and modified items are merged so that both kinds go through a single
            // CreateOrUpdate call.
            var entities = trackingList.GetAddedItems().Select(model => model.GetEntity())
                .Concat(trackingList.GetModifiedItems().Select(model => model.GetEntity())).ToList();
            // Skips the database call when nothing was added or modified.
            if (entities.Any())
            {
                // The unique constraint over cRechnername, kBenutzer and kVorlagenset is handed to
                // CreateOrUpdate.
                CreateOrUpdate(entities, VorlagensetEinstellungEntity.Constraints.UQ_Report_tVorlagensetEinstellung_cRechnername_kBenutzer_kVorlagenset);
            }

            var deletedEntities = trackingList.GetDeletedItems().Select(model => model.GetEntity()).ToList();
            // Skips the delete call when nothing was removed.
            if (deletedEntities.Any())
            {
                Delete(deletedEntities);
            }
        }
        #endregion
    }
}
#endregion
