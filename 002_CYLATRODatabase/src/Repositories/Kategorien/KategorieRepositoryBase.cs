using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Kategorien;
using CYLATRO.Database.ResultSetReaders;
using cylatroTools.Linq;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Kategorien
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class KategorieRepositoryBase : EntityRepository<KategorieEntity>
	{
		public KategorieRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public KategorieRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public KategorieRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : KategorieEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tkategorie] WHERE [kKategorie]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public KategorieEntity Get(int id)
		{
			return Get<KategorieEntity>(id);
		}



		public IList<KategorieEntity> FindByOberKategorieId(IEnumerable<int> keys)
		{
			var items = new List<KategorieEntity>();

			foreach (var keySet in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				items.AddRange(GetConnection().FindAllWhere<KategorieEntity>($"WHERE tkategorie.kOberKategorie IN ({String.Join(" ,", keySet)})"));
			}

			return items;
		}
	}
}
