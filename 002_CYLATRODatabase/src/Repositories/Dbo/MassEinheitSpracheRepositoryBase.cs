using System.Collections;
using System.Collections.Generic;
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
	/// Repository definition for type <c>MassEinheitSpracheEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>MassEinheitSpracheEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class MassEinheitSpracheRepositoryBase : EntityRepository<MassEinheitSpracheEntity> {
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitSpracheEntity</c>.
		/// </Summary>
		public MassEinheitSpracheRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitSpracheEntity</c>.
		/// </Summary>
		public MassEinheitSpracheRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitSpracheEntity</c>.
		/// </Summary>
		public MassEinheitSpracheRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>MassEinheitSpracheEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int massEinheitId, int spracheId) where T : MassEinheitSpracheEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tMassEinheitSprache] WHERE [kMassEinheit]=@massEinheitId AND [kSprache]=@spracheId", new IDbDataParameter[] {
        			new SqlParameter("@massEinheitId", SqlDbType.Int) {Value = massEinheitId},
        			new SqlParameter("@spracheId", SqlDbType.Int) {Value = spracheId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>MassEinheitSpracheEntity</c></summary>
		[DebuggerNonUserCode]
		public MassEinheitSpracheEntity Get(int massEinheitId, int spracheId) {
			return Get<MassEinheitSpracheEntity>(massEinheitId, spracheId);
		}
        /// <summary>Find method for dapper-repository type <c>MassEinheitSpracheEntity</c></summary> 
        [DebuggerNonUserCode]
        public IList<MassEinheitSpracheEntity> FindByMassEinheitId(IEnumerable<int> keys) {
            var resultSet = new List<MassEinheitSpracheEntity>();
            foreach (var batch in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
                resultSet.AddRange( GetConnection().FindAllWhere<MassEinheitSpracheEntity>("WHERE tMassEinheitSprache.kMassEinheit IN (" + string.Join(" ,", batch) + ")"));
            }
            return resultSet;
        }
	} // EOC
} // EON
