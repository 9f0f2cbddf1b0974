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
	public class AuftragStornoSperreRepositoryBase : EntityRepository<AuftragStornoSperreEntity>
    {
		public AuftragStornoSperreRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public AuftragStornoSperreRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public AuftragStornoSperreRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


		protected virtual T Get<T>(int id)
			where T: AuftragStornoSperreEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragStornoSperre] WHERE [kAuftragStornoSperre]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@id", System.Data.SqlDbType.Int){ Value = id } }).FirstOrDefault();
		}

		/// <summary>
		/// Get AuftragStornoSperreEntity by PrimaryKey(s)
		/// </summary>
		public AuftragStornoSperreEntity Get(int id)
		{
			return Get<AuftragStornoSperreEntity>(id);
		}
	}
}
