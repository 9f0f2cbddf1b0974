namespace CYLATRO.Database.Repositories.Products
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using cylatroTools.Linq;
	using CYLATRO.Database.Entities.Products;
	using CYLATRO.Database.ResultSetReaders;
	using System.CodeDom.Compiler;
	using System.Diagnostics;

	public class ArtikelBeschreibungRepository : ArtikelBeschreibungRepositoryBase
	{
		public ArtikelBeschreibungRepository(DbConnectionFactory factory) : base(factory) { }
		public ArtikelBeschreibungRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public ArtikelBeschreibungRepository(IDatabaseConnection connection) : base(connection) { }
	}

	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class ArtikelBeschreibungRepositoryBase : EntityRepository<ArtikelBeschreibungEntity>
	{
		#region Contructors
		
		public ArtikelBeschreibungRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public ArtikelBeschreibungRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public ArtikelBeschreibungRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		#endregion





		#region finder methdos
		
        protected virtual T Get<T>(int artikelId, int spracheId, int plattformId, int shopId) where T : ArtikelBeschreibungEntity, new()
        {
            IDbConnection connection = GetConnection();
            return connection.Query<T>("SELECT TOP(1) * FROM [dbo].[tArtikelBeschreibung] WHERE [kArtikel]=@artikelId AND [kSprache]=@spracheId AND [kPlattform]=@plattformId AND [kShop]=@shopId",
				MissingPropertiesAction.Ignore,
				MultipleResultSetsOption.Single,
				new SqlParameter("@artikelId", SqlDbType.Int) { Value = artikelId }, new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }, new SqlParameter("@plattformId", SqlDbType.Int) { Value = plattformId }, new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId }).FirstOrDefault();
        }

        public ArtikelBeschreibungEntity Get(int artikelId, int spracheId, int plattformId, int shopId)
        {
			return Get<ArtikelBeschreibungEntity>(artikelId, spracheId, plattformId, shopId);
        }   
				
										public IList<ArtikelBeschreibungEntity> FindByArtikelId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelBeschreibungEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelBeschreibungEntity>("WHERE tArtikelBeschreibung.kArtikel IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
		
		#endregion
	}
}
