/*
 * Base repository for Pos.tQueue, built on EntityRepository<QueueEntity>, that reads a single
 * queue entry by its kQueue key.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Pos;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Pos
{
	public class QueueRepositoryBase : EntityRepository<QueueEntity>
	{
		public QueueRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public QueueRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public QueueRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}

		protected T Get<T>(int id) where T : QueueEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Pos].[tQueue] WHERE [kQueue]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		/// <summary>
		/// Non-generic entry point for callers that want the plain QueueEntity.
		/// </summary>
		public QueueEntity Get(int id)
		{
			return Get<QueueEntity>(id);
		}
	}
}
