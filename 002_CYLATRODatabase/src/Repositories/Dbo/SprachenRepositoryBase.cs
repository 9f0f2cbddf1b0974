using System.Data;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Data.SqlClient;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Repositories.Dbo
{
    ///<summary>
    ///Repositoy for Database table: [dbo].[tSprachen]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class SprachenRepositoryBase : EntityRepository<SprachenEntity>
    {
        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int spracheId) where T : SprachenEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tSprachen] WHERE [kSprache]=@spracheId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }
              ).FirstOrDefault();
        }

        public SprachenEntity Get(int spracheId)
        {
            return this.Get<SprachenEntity>(spracheId);
        }
        public virtual T GetByISO<T>(string iSO) where T : SprachenEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tSprachen] WHERE [cISO]=@iSO",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@iSO", SqlDbType.NVarChar) { Value = iSO }
              ).FirstOrDefault();
        }

        public virtual T GetByISO2<T>(string iSO2) where T : SprachenEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tSprachen] WHERE [cISO2]=@iSO2",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@iSO2", SqlDbType.Char) { Value = iSO2 }
              ).FirstOrDefault();
        }
    }

}
