namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;
    using CYLATRO.Database.Structure;

    /// <summary>
    /// Repository for dbo.tVoucherCloudLogeintrag with a lookup by kVoucherCloudLogeintrag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class VoucherCloudLogeintragRepositoryBase : EntityRepository<VoucherCloudLogeintragEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VoucherCloudLogeintragRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VoucherCloudLogeintragRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VoucherCloudLogeintragRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int id)
            where T : VoucherCloudLogeintragEntity, new()
        {
            // Parameterised single-row read; a missing id gives null, and extra columns without
            // properties are skipped.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tVoucherCloudLogeintrag] WHERE [kVoucherCloudLogeintrag]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new IDbDataParameter[]{
                    new SqlParameter("@id", SqlDbType.Int) { Value = id }
                }).FirstOrDefault();
        }


        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        public VoucherCloudLogeintragEntity Get(int id)
        {
            // Delegates to the overridable generic overload with the base entity type.
            return this.Get<VoucherCloudLogeintragEntity>(
                id);
        }
    }
}
