#region Code Generation
// ReSharper disable all
// +---------------------------------------------------------------------------------------+
// |	DBOCNG Version 1.00
// +---------------------------------------------------------------------------------------+
#endregion

using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using cylatroTools.Linq;
using cylatroTools.Reflection;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Shared;

namespace CYLATRO.Database.Repositories.Report
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class VorlagensetRepositoryBase : EntityRepository<VorlagensetEntity>
	{

		#region Constructor
		
		public VorlagensetRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public VorlagensetRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public VorlagensetRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="Vorlageset"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 id) where T : VorlagensetEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Report].[tVorlagenset] WHERE [kVorlagenset]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="Vorlageset"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public VorlagensetEntity Get(Int32 id)
		{
			return Get<VorlagensetEntity>(id);
		}
		#endregion

		#endregion
	}
}
