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
	public class AuftragLogRepositoryBase : EntityRepository<AuftragLogEntity>
	{
		public AuftragLogRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public AuftragLogRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public AuftragLogRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : AuftragLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tAuftragLog] WHERE [kAuftragLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public AuftragLogEntity Get(int id)
		{
			return Get<AuftragLogEntity>(id);
		}



		public virtual T GetByErstelltUtcAndById<T>(DateTime erstelltUtc, int id) where T : AuftragLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tAuftragLog] WHERE [dErstelltUtc]=@erstelltUtc AND [kAuftragLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@erstelltUtc", SqlDbType.DateTime2) { Value = erstelltUtc },
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}
	}
}
