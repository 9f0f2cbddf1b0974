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

	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungTextRepositoryBase : EntityRepository<RechnungTextEntity>
	{
		#region Contructors
		
		public RechnungTextRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public RechnungTextRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public RechnungTextRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		#endregion





		#region finder methdos
		
        protected virtual T Get<T>(int rechnungId) where T : RechnungTextEntity, new()
        {
            IDbConnection connection = GetConnection();
            return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungText] WHERE [kRechnung]=@rechnungId",
				MissingPropertiesAction.Ignore,
				MultipleResultSetsOption.Single,
				new SqlParameter("@rechnungId", SqlDbType.Int) { Value = rechnungId }).FirstOrDefault();
        }

        public RechnungTextEntity Get(int rechnungId)
        {
			return Get<RechnungTextEntity>(rechnungId);
        }   
				
										public IList<RechnungTextEntity> FindByRechnungId(IEnumerable<int> keys)
					{
						var entities = new List<RechnungTextEntity>();
						foreach (var idList in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
						{
							entities.AddRange(GetConnection().FindAllWhere<RechnungTextEntity>("WHERE tRechnungText.kRechnung IN (" + string.Join(" ,", idList) + ")"));
						}
						return entities;
					}
					
		
		#endregion
	}
}
