using System.Data;
using System.Data.SqlClient;

using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.Artikel;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;


namespace CYLATRO.Database.Repositories.Artikel
{
	public class GutscheinRepository : GutscheinRepositoryBase
	{
		public GutscheinRepository(DbConnectionFactory factory) : base(factory) { }
		public GutscheinRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public GutscheinRepository(IDatabaseConnection connection) : base(connection) { }
	}
	
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class GutscheinRepositoryBase : EntityRepository<GutscheinEntity>
	{
		public GutscheinRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}
		
		public GutscheinRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}
		
		public GutscheinRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}
	}
}
