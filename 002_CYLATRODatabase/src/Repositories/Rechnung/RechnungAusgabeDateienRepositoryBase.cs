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
	/// Represents the data access layer for <see cref="RechnungAusgabeDateien"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class RechnungAusgabeDateienRepositoryBase : EntityRepository<RechnungAusgabeDateienEntity>
	{

		#region Constructor
		
		public RechnungAusgabeDateienRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public RechnungAusgabeDateienRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public RechnungAusgabeDateienRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungAusgabeDateien"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 id) where T : RechnungAusgabeDateienEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungAusgabeDateien] WHERE [kRechnungAusgabeDateien]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungAusgabeDateien"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public RechnungAusgabeDateienEntity Get(Int32 id)
		{
			return Get<RechnungAusgabeDateienEntity>(id);
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="RechnungAusgabeDateien"/> data data entity. </para> 
		/// </summary>
		public IList<RechnungAusgabeDateienEntity> FindByRechnungId(IEnumerable<Int32> keys)
		{
			List<RechnungAusgabeDateienEntity> result = new List<RechnungAusgabeDateienEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<RechnungAusgabeDateienEntity>("WHERE tRechnungAusgabeDateien.kRechnung IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
