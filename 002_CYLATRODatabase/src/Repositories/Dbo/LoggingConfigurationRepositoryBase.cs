using System.Data.Common;
using System.Linq;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Repositories;
using CYLATRO.Database.ResultSetReaders;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.CodeDom.Compiler;
using CYLATRO.Data.Contracts;
using CYLATRO.Shared;
using CYLATRO.Database.Entities.Dbo;

namespace CYLATRO.Database.Repositories.Dbo {
	/// <Summary>
	/// Repository definition for type <c>LoggingConfigurationEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>LoggingConfigurationEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class LoggingConfigurationRepositoryBase : EntityRepository<LoggingConfigurationEntity> {
		/// <Summary>
		/// Repository constructor for type <c>LoggingConfigurationEntity</c>.
		/// </Summary>
		public LoggingConfigurationRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>LoggingConfigurationEntity</c>.
		/// </Summary>
		public LoggingConfigurationRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>LoggingConfigurationEntity</c>.
		/// </Summary>
		public LoggingConfigurationRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>LoggingConfigurationEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(byte logsitzungTypId) where T : LoggingConfigurationEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tLoggingConfiguration] WHERE [kLogsitzungTyp]=@logsitzungTypId", new IDbDataParameter[] {
        			new SqlParameter("@logsitzungTypId", SqlDbType.TinyInt) {Value = logsitzungTypId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>LoggingConfigurationEntity</c></summary>
		[DebuggerNonUserCode]
		public LoggingConfigurationEntity Get(byte logsitzungTypId) {
			return Get<LoggingConfigurationEntity>(logsitzungTypId);
		}
	} // EOC
} // EON
