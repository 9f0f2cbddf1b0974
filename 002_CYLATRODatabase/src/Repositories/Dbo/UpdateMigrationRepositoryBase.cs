namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using CYLATRO.Database.Entities.Dbo;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using CYLATRO.Database.ResultSetReaders;
    using static CYLATRO.Shared.Extensions.EnumerableExtensions;

    ///<Summary>
    ///Represents a repository for the <see cref="UpdateMigrationEntity"/> and derived entities.
    ///</Summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class UpdateMigrationRepositoryBase : EntityRepository<UpdateMigrationEntity>
    {
        #region Constructors

        ///<Summary>
        ///Initializes a new instance of the <see cref="UpdateMigrationRepositoryBase"/> class.
        ///</Summary>
        ///<Param name="factory">A <see cref="DbConnectionFactory"/> instance used to create a database connection.</Param>
        public UpdateMigrationRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        ///<Summary>
        ///Initializes a new instance of the <see cref="UpdateMigrationRepositoryBase"/> class.
        ///</Summary>
        ///<Param name="connection">The database connection.</Param>
        ///<Param name="disposeConnection">A boolean to indicate if the connection is to be disposed, along with the repository.</Param>
        public UpdateMigrationRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        ///<Summary>
        ///Initializes a new instance of the <see cref="UpdateMigrationRepositoryBase"/> class.
        ///</Summary>
        ///<Param name="connection">The database connection.</Param>
        public UpdateMigrationRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        #endregion

        #region Methods

        protected virtual T Get<T>(int id) where T : UpdateMigrationEntity, new() 
        {

            return GetConnection()
                .Query<T>(@"SELECT TOP(1) * FROM [dbo].[tUpdateMigration] WHERE [kUpdateMigration]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id })
                .FirstOrDefault();
        }

        public UpdateMigrationEntity Get(int id) 
        {

            return Get<UpdateMigrationEntity>(id);
        }

        public virtual T GetBySqlId<T>(string sqlId) where T : UpdateMigrationEntity, new() 
        {

            return GetConnection()
                .Query<T>(@"SELECT TOP(1) * FROM [dbo].[tUpdateMigration] WHERE [cSqlId]=@sqlId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@sqlId", SqlDbType.NVarChar) { Value = sqlId })
                .FirstOrDefault();
        }
        #endregion
    }
}
