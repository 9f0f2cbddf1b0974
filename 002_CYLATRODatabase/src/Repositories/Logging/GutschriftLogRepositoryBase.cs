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
	public class GutschriftLogRepositoryBase : EntityRepository<GutschriftLogEntity>
	{
		public GutschriftLogRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public GutschriftLogRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public GutschriftLogRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : GutschriftLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tGutschriftLog] WHERE [kGutschriftLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public GutschriftLogEntity Get(int id)
		{
			return Get<GutschriftLogEntity>(id);
		}



		public virtual T GetByErstelltUtcAndById<T>(DateTime erstelltUtc, int id) where T : GutschriftLogEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Logging].[tGutschriftLog] WHERE [dErstelltUtc]=@erstelltUtc AND [kGutschriftLog]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@erstelltUtc", SqlDbType.DateTime2) { Value = erstelltUtc },
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}
	}
}
