/*
 * Selects and claims Pos queue entries. FindAllByMaxCount returns the entries whose Count is below
 * a limit and whose InBearbeitung flag is false. MarkAsInBearbeitung sets that flag and writes the
 * entities back, so once called, those entries no longer match the selection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Pos;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Shared.Extensions;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;
using System;
using System.Linq.Expressions;

namespace CYLATRO.Database.Repositories.Pos
{
	public class QueueRepository : QueueRepositoryBase
	{
		public QueueRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public QueueRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public QueueRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}

		/// <summary>
		/// Holt die Warteschlange Elemente
		/// </summary>
		/// <param name="maxCount">Maximale Anzahl der Wiederholungen</param>
		public IList<QueueEntity> FindAllByMaxCount(int maxCount)
		{
			// The comparison is strict. With maxCount 3, entries with Count 0, 1 or 2 are
			// returned, but an entry with Count 3 is not.
			return new SelectionQueryBuilder<QueueEntity>().Where(item => item.Count < maxCount && item.InBearbeitung == false).FindAll(GetConnection());
		}

		/// <summary>
		/// Aktuallisiert eine Warteschlange
		/// </summary>
		/// <param name="entities">Warteschlange</param>
		public void MarkAsInBearbeitung(IList<QueueEntity> entities)
		{
			// The flag is first set in memory on every passed entity, so the following
			// CreateOrUpdate stores InBearbeitung = true for all of them.
			entities.ForEach(item => item.InBearbeitung = true);
			GetConnection().CreateOrUpdate(entities, null);
		}
	}
}
