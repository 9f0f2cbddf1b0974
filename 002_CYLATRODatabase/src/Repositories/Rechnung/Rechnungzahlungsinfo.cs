using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using cylatroTools.Linq;
using CYLATRO.Database.Entities.Rechnung;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Rechnung
{
	using System.CodeDom.Compiler;
	using System.Diagnostics;

	public class RechnungZahlungsinfoRepository : RechnungZahlungsinfoRepositoryBase
	{
		public RechnungZahlungsinfoRepository(DbConnectionFactory factory) : base(factory) { }
		public RechnungZahlungsinfoRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public RechnungZahlungsinfoRepository(IDatabaseConnection connection) : base(connection) { }
	}

	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungZahlungsinfoRepositoryBase : EntityRepository<RechnungZahlungsinfoEntity>
	{
		#region Contructors
		
		public RechnungZahlungsinfoRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public RechnungZahlungsinfoRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public RechnungZahlungsinfoRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		#endregion





		#region finder methdos
		
        protected virtual T Get<T>(int rechnungId) where T : RechnungZahlungsinfoEntity, new()
        {
            IDbConnection connection = GetConnection();
            return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungZahlungsinfo] WHERE [kRechnung]=@rechnungId",
				MissingPropertiesAction.Ignore,
				MultipleResultSetsOption.Single,
				new SqlParameter("@rechnungId", SqlDbType.Int) { Value = rechnungId }).FirstOrDefault();
        }

        public RechnungZahlungsinfoEntity Get(int rechnungId)
        {
			return Get<RechnungZahlungsinfoEntity>(rechnungId);
        }   
				
										public IList<RechnungZahlungsinfoEntity> FindByRechnungId(IEnumerable<int> keys)
					{
						var entities = new List<RechnungZahlungsinfoEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<RechnungZahlungsinfoEntity>("WHERE tRechnungZahlungsinfo.kRechnung IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
		
		#endregion
	}
}
