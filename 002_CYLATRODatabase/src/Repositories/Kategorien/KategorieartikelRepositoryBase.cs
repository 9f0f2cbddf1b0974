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
	public class KategorieartikelRepositoryBase : EntityRepository<KategorieartikelEntity>
	{
		public KategorieartikelRepositoryBase(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public KategorieartikelRepositoryBase(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public KategorieartikelRepositoryBase(IDatabaseConnection connection) :
			base(connection)
		{
		}



		protected virtual T Get<T>(int id) where T : KategorieartikelEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tkategorieartikel] WHERE [kKategorieArtikel]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id })
				.FirstOrDefault();
		}

		public KategorieartikelEntity Get(int id)
		{
			return Get<KategorieartikelEntity>(id);
		}



		public virtual T GetByArtikelIdAndByKategorieId<T>(int artikelId, int kategorieId) where T : KategorieartikelEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tkategorieartikel] WHERE [kArtikel]=@artikelId AND [kKategorie]=@kategorieId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
				new SqlParameter("@artikelId", SqlDbType.Int) { Value = artikelId },
				new SqlParameter("@kategorieId", SqlDbType.Int) { Value = kategorieId })
				.FirstOrDefault();
		}

		public IList<KategorieartikelEntity> FindByArtikelId(IEnumerable<int> keys)
		{
			var items = new List<KategorieartikelEntity>();

			foreach (var keySet in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				items.AddRange(GetConnection().FindAllWhere<KategorieartikelEntity>($"WHERE tkategorieartikel.kArtikel IN ({String.Join(" ,", keySet)})"));
			}

			return items;
		}

		public IList<KategorieartikelEntity> FindByKategorieId(IEnumerable<int> keys)
		{
			var items = new List<KategorieartikelEntity>();

			foreach (var keySet in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				items.AddRange(GetConnection().FindAllWhere<KategorieartikelEntity>($"WHERE tkategorieartikel.kKategorie IN ({String.Join(" ,", keySet)})"));
			}

			return items;
		}
	}
}
