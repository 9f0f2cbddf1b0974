using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Logging;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Logging
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungLogRepositoryBase : EntityRepository<RechnungLogEntity>
	{
		public RechnungLogRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public RechnungLogRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public RechnungLogRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : RechnungLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tRechnungLog] WHERE [kRechnungLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public RechnungLogEntity Get(int id)
		{
			return Get<RechnungLogEntity>(id);
		}



		public virtual T GetByErstelltUtcAndById<T>(DateTime erstelltUtc, int id) where T : RechnungLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tRechnungLog] WHERE [dErstelltUtc]=@erstelltUtc AND [kRechnungLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@erstelltUtc", SqlDbType.DateTime2) { Value = erstelltUtc },
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}
	}
}
