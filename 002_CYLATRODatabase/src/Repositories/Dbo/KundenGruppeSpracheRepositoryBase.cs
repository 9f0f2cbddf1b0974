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
	/// Repository definition for type <c>KundenGruppeSpracheEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>KundenGruppeSpracheEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class KundenGruppeSpracheRepositoryBase : EntityRepository<KundenGruppeSpracheEntity> {
		/// <Summary>
		/// Repository constructor for type <c>KundenGruppeSpracheEntity</c>.
		/// </Summary>
		public KundenGruppeSpracheRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>KundenGruppeSpracheEntity</c>.
		/// </Summary>
		public KundenGruppeSpracheRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>KundenGruppeSpracheEntity</c>.
		/// </Summary>
		public KundenGruppeSpracheRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>KundenGruppeSpracheEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int kundenGruppeId, int spracheId) where T : KundenGruppeSpracheEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tKundenGruppeSprache] WHERE [kKundenGruppe]=@kundenGruppeId AND [kSprache]=@spracheId", new IDbDataParameter[] {
        			new SqlParameter("@kundenGruppeId", SqlDbType.Int) {Value = kundenGruppeId},
        			new SqlParameter("@spracheId", SqlDbType.Int) {Value = spracheId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>KundenGruppeSpracheEntity</c></summary>
		[DebuggerNonUserCode]
		public KundenGruppeSpracheEntity Get(int kundenGruppeId, int spracheId) {
			return Get<KundenGruppeSpracheEntity>(kundenGruppeId, spracheId);
		}
        /// <summary>Find method for dapper-repository type <c>KundenGruppeSpracheEntity</c></summary> 
        [DebuggerNonUserCode]
        public IList<KundenGruppeSpracheEntity> FindByKundenGruppeId(IEnumerable<int> keys) {
            var resultSet = new List<KundenGruppeSpracheEntity>();
            foreach (var batch in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
                resultSet.AddRange( GetConnection().FindAllWhere<KundenGruppeSpracheEntity>("WHERE tKundenGruppeSprache.kKundenGruppe IN (" + string.Join(" ,", batch) + ")"));
            }
            return resultSet;
        }
	} // EOC
} // EON
