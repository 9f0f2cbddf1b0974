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

	public class ArtikelRepository : ArtikelRepositoryBase
	{
		public ArtikelRepository(DbConnectionFactory factory) : base(factory) { }
		public ArtikelRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public ArtikelRepository(IDatabaseConnection connection) : base(connection) { }
	}

	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class ArtikelRepositoryBase : EntityRepository<ArtikelEntity>
	{
		#region Contructors
		
		public ArtikelRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public ArtikelRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public ArtikelRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		#endregion





		#region finder methdos
		
        protected virtual T Get<T>(int id) where T : ArtikelEntity, new()
        {
            IDbConnection connection = GetConnection();
            return connection.Query<T>("SELECT TOP(1) * FROM [dbo].[tArtikel] WHERE [kArtikel]=@id",
				MissingPropertiesAction.Ignore,
				MultipleResultSetsOption.Single,
				new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public ArtikelEntity Get(int id)
        {
			return Get<ArtikelEntity>(id);
        }   
					public virtual T GetByArtNr<T>(string artNr) where T : ArtikelEntity, new()
			{
				IDbConnection connection = GetConnection();
				return connection.Query<T>("SELECT TOP(1) * FROM [dbo].[tArtikel] WHERE [cArtNr]=@artNr",
					MissingPropertiesAction.Ignore,
					MultipleResultSetsOption.Single,
					new SqlParameter("@artNr", SqlDbType.NVarChar) { Value = artNr }).FirstOrDefault();
			}		
										public IList<ArtikelEntity> FindBySteuerklasseId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kSteuerklasse IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByVersandklasseId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kVersandklasse IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByVaterArtikelId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kVaterArtikel IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByWarengruppeId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kWarengruppe IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByHerstellerId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kHersteller IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByLieferStatusId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kLieferStatus IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByMassEinheitId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kMassEinheit IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByGrundPreisEinheitId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kGrundPreisEinheit IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByVPEEinheitId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kVPEEinheit IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByVerkaufsEinheitId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kVerkaufsEinheit IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
										public IList<ArtikelEntity> FindByBenutzerLetzteAenderungId(IEnumerable<int> keys)
					{
						var entities = new List<ArtikelEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<ArtikelEntity>("WHERE tArtikel.kBenutzerLetzteAenderung IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
		
		#endregion
	}
}
