using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Repositories;
using cylatroTools.Linq;
using log4net;

namespace CYLATRO.Database.Repositories.Hersteller
{
    /// <summary>
    ///    Repository for accessing and updating data for entity Hersteller (tHersteller).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class HerstellerRepositoryBase : EntityRepository<Entities.Hersteller.HerstellerEntity>
    {
        #region Constructors
        public HerstellerRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public HerstellerRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public HerstellerRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int id) where T : Entities.Hersteller.HerstellerEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tHersteller] WHERE [kHersteller]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public Entities.Hersteller.HerstellerEntity Get(int id)
        {
            return this.Get<Entities.Hersteller.HerstellerEntity>(id);
        }

        public virtual T GetByName<T>(string name) where T : Entities.Hersteller.HerstellerEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tHersteller] WHERE [cName]=@name", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@name", SqlDbType.NVarChar) { Value = name }).FirstOrDefault();
        }
        #endregion Methods
    }
}
