using System ;
using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Linq ;
using System.Data ;
using System.Data.SqlClient ;

using CYLATRO.Database.Entities.SteuerFinanzen ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.SteuerFinanzen 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class SteuerklasseRepositoryBase : EntityRepository<SteuerklasseEntity>
    {
		public SteuerklasseRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public SteuerklasseRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public SteuerklasseRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


		protected virtual T Get<T>(int id)
			where T: SteuerklasseEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tSteuerklasse] WHERE [kSteuerklasse]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@id", System.Data.SqlDbType.Int){ Value = id } }).FirstOrDefault();
		}

		/// <summary>
		/// Get SteuerklasseEntity by PrimaryKey(s)
		/// </summary>
		public SteuerklasseEntity Get(int id)
		{
			return Get<SteuerklasseEntity>(id);
		}
	}
}
