using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.BenutzerVerwaltung;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;


namespace CYLATRO.Database.Repositories.BenutzerVerwaltung
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class BenutzerRepositoryBase : EntityRepository<BenutzerEntity>
	{
		public BenutzerRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}
		
		public BenutzerRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}
		
		public BenutzerRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 id) where T : BenutzerEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tBenutzer] WHERE [kBenutzer]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@id", SqlDbType.Int) { Value = (System.Object)id }
			}).FirstOrDefault();
		}

		public BenutzerEntity Get(System.Int32 id)
		{
			return Get<BenutzerEntity>(id);
		}

		public virtual T GetByLogin<T>(System.String login) where T : BenutzerEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tBenutzer] WHERE [cLogin]=@login", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@login", SqlDbType.NVarChar) { Value = (System.Object)login }
			}).FirstOrDefault();
		}

	}
}
