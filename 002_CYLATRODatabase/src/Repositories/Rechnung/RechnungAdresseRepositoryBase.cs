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
	/// Represents the data access layer for <see cref="RechnungAdresse"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class RechnungAdresseRepositoryBase : EntityRepository<RechnungAdresseEntity>
	{

		#region Constructor
		
		public RechnungAdresseRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public RechnungAdresseRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public RechnungAdresseRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungAdresse"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 rechnungId, Byte typ) where T : RechnungAdresseEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Rechnung].[tRechnungAdresse] WHERE [kRechnung]=@rechnungId AND [nTyp]=@typ", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@rechnungId", SqlDbType.Int) { Value = rechnungId }, new SqlParameter("@typ", SqlDbType.TinyInt) { Value = typ } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="RechnungAdresse"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public RechnungAdresseEntity Get(Int32 rechnungId, Byte typ)
		{
			return Get<RechnungAdresseEntity>(rechnungId, typ);
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="RechnungAdresse"/> data data entity. </para> 
		/// </summary>
		public IList<RechnungAdresseEntity> FindByRechnungId(IEnumerable<Int32> keys)
		{
			List<RechnungAdresseEntity> result = new List<RechnungAdresseEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<RechnungAdresseEntity>("WHERE tRechnungAdresse.kRechnung IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
