using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.BenutzerVerwaltung;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;

using System.Collections.Generic;

namespace CYLATRO.Database.Repositories.BenutzerVerwaltung
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class BenutzerFirmaRepositoryBase : EntityRepository<BenutzerFirmaEntity>
	{
		public BenutzerFirmaRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}
		
		public BenutzerFirmaRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}
		
		public BenutzerFirmaRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 benutzerId, System.Int32 firmaId, System.Int32 mandantId) where T : BenutzerFirmaEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tBenutzerFirma] WHERE [kBenutzer]=@benutzerId AND [kFirma]=@firmaId AND [kMandant]=@mandantId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@benutzerId", SqlDbType.Int) { Value = (System.Object)benutzerId },
				new SqlParameter("@firmaId", SqlDbType.Int) { Value = (System.Object)firmaId },
				new SqlParameter("@mandantId", SqlDbType.Int) { Value = (System.Object)mandantId }
			}).FirstOrDefault();
		}

		public BenutzerFirmaEntity Get(System.Int32 benutzerId, System.Int32 firmaId, System.Int32 mandantId)
		{
			return Get<BenutzerFirmaEntity>(benutzerId, firmaId, mandantId);
		}


		public IList<BenutzerFirmaEntity> FindByBenutzerId(IEnumerable<System.Int32> keys)
		{
			var results = new List<BenutzerFirmaEntity>();

			foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				results.AddRange(GetConnection().FindAllWhere<BenutzerFirmaEntity>("WHERE tBenutzerFirma.kBenutzer IN (" + string.Join(" ,", chunk) + ")"));
			}

			return results;
		}

		public IList<BenutzerFirmaEntity> FindByFirmaId(IEnumerable<System.Int32> keys)
		{
			var results = new List<BenutzerFirmaEntity>();

			foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				results.AddRange(GetConnection().FindAllWhere<BenutzerFirmaEntity>("WHERE tBenutzerFirma.kFirma IN (" + string.Join(" ,", chunk) + ")"));
			}

			return results;
		}

		public IList<BenutzerFirmaEntity> FindByMandantId(IEnumerable<System.Int32> keys)
		{
			var results = new List<BenutzerFirmaEntity>();

			foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				results.AddRange(GetConnection().FindAllWhere<BenutzerFirmaEntity>("WHERE tBenutzerFirma.kMandant IN (" + string.Join(" ,", chunk) + ")"));
			}

			return results;
		}
	}
}
