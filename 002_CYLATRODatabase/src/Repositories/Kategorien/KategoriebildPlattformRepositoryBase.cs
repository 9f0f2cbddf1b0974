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
	public class KategoriebildPlattformRepositoryBase : EntityRepository<KategoriebildPlattformEntity>
	{
		public KategoriebildPlattformRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public KategoriebildPlattformRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public KategoriebildPlattformRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : KategoriebildPlattformEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tKategoriebildPlattform] WHERE [kKategoriebildPlattform]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public KategoriebildPlattformEntity Get(int id)
		{
			return Get<KategoriebildPlattformEntity>(id);
		}



		public virtual T GetByKategorieIdAndByPlattformIdAndByShopIdAndByNr<T>(int kategorieId, int plattformId, int shopId, int nr) where T : KategoriebildPlattformEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tKategoriebildPlattform] WHERE [kKategorie]=@kategorieId AND [kPlattform]=@plattformId AND [kShop]=@shopId AND [nNr]=@nr", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@kategorieId", SqlDbType.Int) { Value = kategorieId },
				new SqlParameter("@plattformId", SqlDbType.Int) { Value = plattformId },
				new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId },
				new SqlParameter("@nr", SqlDbType.Int) { Value = nr })
				.FirstOrDefault();
		}

		public IList<KategoriebildPlattformEntity> FindByBildId(IEnumerable<int> keys)
		{
			var items = new List<KategoriebildPlattformEntity>();

			foreach (var keySet in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				items.AddRange(GetConnection().FindAllWhere<KategoriebildPlattformEntity>($"WHERE tKategoriebildPlattform.kBild IN ({String.Join(" ,", keySet)})"));
			}

			return items;
		}
	}
}
