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
	/// Represents the data access layer for <see cref="VorlagensetEinstellung"/> database table.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class VorlagensetEinstellungRepositoryBase : EntityRepository<VorlagensetEinstellungEntity>
	{

		#region Constructor
		
		public VorlagensetEinstellungRepositoryBase(DbConnectionFactory factory) : base(factory)
		{

		}

		public VorlagensetEinstellungRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection)
		{

		}

		public VorlagensetEinstellungRepositoryBase(IDatabaseConnection connection) : base(connection)
		{

		}

		#endregion

		#region Methods

		#region Get

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="VorlagensetEinstellung"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		protected virtual T Get<T>(Int32 id) where T : VorlagensetEinstellungEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Report].[tVorlagensetEinstellung] WHERE [kVorlagensetEinstellung]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
		
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="VorlagensetEinstellung"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public VorlagensetEinstellungEntity Get(Int32 id)
		{
			return Get<VorlagensetEinstellungEntity>(id);
		}

		/// <summary>
		/// <para> Queries the database and retrieves a particular <see cref="VorlagensetEinstellung"/> data database row. </para>
		/// <para> If it doesn't exists, the method returns null.</para>
		/// </summary>
		public virtual T GetByRechnernameAndByBenutzerIdAndByVorlagensetId<T>(String rechnername, Int32 benutzerId, Int32 vorlagensetId) where T : VorlagensetEinstellungEntity, new()
		{
			
			IDbConnection connection = GetConnection();
			return connection.Query<T>("SELECT TOP(1) * FROM [Report].[tVorlagensetEinstellung] WHERE [cRechnername]=@rechnername AND [kBenutzer]=@benutzerId AND [kVorlagenset]=@vorlagensetId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@rechnername", SqlDbType.NVarChar) { Value = rechnername }, new SqlParameter("@benutzerId", SqlDbType.Int) { Value = benutzerId }, new SqlParameter("@vorlagensetId", SqlDbType.Int) { Value = vorlagensetId } }).FirstOrDefault();
		
		}


		/// <summary>
		/// <para> Queries the database and retrieves a set of <see cref="VorlagensetEinstellung"/> data data entity. </para> 
		/// </summary>
		public IList<VorlagensetEinstellungEntity> FindByVorlagensetId(IEnumerable<Int32> keys)
		{
			List<VorlagensetEinstellungEntity> result = new List<VorlagensetEinstellungEntity>();
			foreach (List<Int32> c in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
			{
				result.AddRange(GetConnection().FindAllWhere<VorlagensetEinstellungEntity>("WHERE tVorlagensetEinstellung.kVorlagenset IN (" + string.Join(" ,", c) + ")"));
			}

			return result;
		}

		#endregion

		#endregion
	}
}
