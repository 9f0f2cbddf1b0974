using System ;
using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Linq ;
using System.Data ;
using System.Data.SqlClient ;

using CYLATRO.Database.Entities.Verkauf ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.Verkauf 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class AuftragStornogrundRepositoryBase : EntityRepository<AuftragStornogrundEntity>
    {
		public AuftragStornogrundRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public AuftragStornogrundRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public AuftragStornogrundRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


		protected virtual T Get<T>(int id)
			where T: AuftragStornogrundEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragStornogrund] WHERE [kAuftragStornogrund]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@id", System.Data.SqlDbType.Int){ Value = id } }).FirstOrDefault();
		}

		/// <summary>
		/// Get AuftragStornogrundEntity by PrimaryKey(s)
		/// </summary>
		public AuftragStornogrundEntity Get(int id)
		{
			return Get<AuftragStornogrundEntity>(id);
		}
	}
}
