namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class BedarfsgrundlageRepositoryBase : EntityRepository<BedarfsgrundlageEntity>
    {
        public BedarfsgrundlageRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public BedarfsgrundlageRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public BedarfsgrundlageRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="BedarfsgrundlageEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="id">The value of the id.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        protected virtual T Get<T>(int id) where T : BedarfsgrundlageEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tBedarfsgrundlage] WHERE [kBedarfsgrundlage]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="BedarfsgrundlageEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="id">The value of the id.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public BedarfsgrundlageEntity Get(int id)
        {
            return this.Get<BedarfsgrundlageEntity>(id);
        }
    }
}
