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
using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Shared;

namespace CYLATRO.Database.Repositories.Report
{
	/// <summary>
	/// Represents the data access layer for <see cref="Vorlage"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class VorlageRepositoryBase : EntityRepository<VorlageEntity>
	{

		#region Constructor
		
		public VorlageRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public VorlageRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public VorlageRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="Vorlage"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 id) where T : VorlageEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Report].[tVorlage] WHERE [kVorlage]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="Vorlage"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public VorlageEntity Get(Int32 id)
		{
			return Get<VorlageEntity>(id);
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="Vorlage"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public virtual T GetByItemId<T>(Guid itemId) where T : VorlageEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Report].[tVorlage] WHERE [bItemId]=@itemId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@itemId", SqlDbType.UniqueIdentifier) { Value = itemId } }).FirstOrDefault();
		
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="Vorlage"/> data data entity. </para> 
		/// </summary>
		public IList<VorlageEntity> FindByVorlagensetId(IEnumerable<Int32> keys)
		{
			List<VorlageEntity> result = new List<VorlageEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<VorlageEntity>("WHERE tVorlage.kVorlagenset IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
