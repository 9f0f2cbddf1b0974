#region Code Generation
// ReSharper disable all
// +---------------------------------------------------------------------------------------+
// |	DBOCNG Version 1.00
// +---------------------------------------------------------------------------------------+
#endregion

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using cylatroTools.Linq;
using cylatroTools.Reflection;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Rechnung;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Shared;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungEckdaten"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class RechnungEckdatenRepositoryBase : EntityRepository<RechnungEckdatenEntity>
	{

		#region Constructor
		
		public RechnungEckdatenRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public RechnungEckdatenRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public RechnungEckdatenRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungEckdaten"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 rechnungId) where T : RechnungEckdatenEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungEckdaten] WHERE [kRechnung]=@rechnungId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@rechnungId", SqlDbType.Int) { Value = rechnungId } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungEckdaten"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public RechnungEckdatenEntity Get(Int32 rechnungId)
		{
			return Get<RechnungEckdatenEntity>(rechnungId);
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="RechnungEckdaten"/> data data entity. </para> 
		/// </summary>
		public IList<RechnungEckdatenEntity> FindByRechnungId(IEnumerable<Int32> keys)
		{
			List<RechnungEckdatenEntity> result = new List<RechnungEckdatenEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<RechnungEckdatenEntity>("WHERE tRechnungEckdaten.kRechnung IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
