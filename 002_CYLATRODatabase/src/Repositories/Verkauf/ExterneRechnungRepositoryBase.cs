using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Data ;
using System.Data.SqlClient ;

using CYLATRO.Database.Entities.Verkauf ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.Verkauf 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class ExterneRechnungRepositoryBase : EntityRepository<ExterneRechnungEntity>
    {
		public ExterneRechnungRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public ExterneRechnungRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public ExterneRechnungRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }

}
}
