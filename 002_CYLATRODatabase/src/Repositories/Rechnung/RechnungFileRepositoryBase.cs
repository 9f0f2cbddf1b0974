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
	/// Represents the data access layer for <see cref="RechnungFile"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class RechnungFileRepositoryBase : EntityRepository<RechnungFileEntity>
	{

		#region Constructor
		
		public RechnungFileRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public RechnungFileRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public RechnungFileRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungFile"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 id) where T : RechnungFileEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungFile] WHERE [kRechnungFile]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungFile"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public RechnungFileEntity Get(Int32 id)
		{
			return Get<RechnungFileEntity>(id);
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="RechnungFile"/> data data entity. </para> 
		/// </summary>
		public IList<RechnungFileEntity> FindByRechnungId(IEnumerable<Int32> keys)
		{
			List<RechnungFileEntity> result = new List<RechnungFileEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<RechnungFileEntity>("WHERE tRechnungFile.kRechnung IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="RechnungFile"/> data data entity. </para> 
		/// </summary>
		public IList<RechnungFileEntity> FindByFileId(IEnumerable<Int32> keys)
		{
			List<RechnungFileEntity> result = new List<RechnungFileEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<RechnungFileEntity>("WHERE tRechnungFile.kFile IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
