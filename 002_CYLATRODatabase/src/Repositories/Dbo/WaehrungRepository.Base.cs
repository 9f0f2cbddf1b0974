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
    /// Repository for dbo.tWaehrung with a single lookup by kWaehrung.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class WaehrungRepositoryBase : EntityRepository<WaehrungEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public WaehrungRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public WaehrungRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public WaehrungRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int id)
            where T : WaehrungEntity, new()
        {
            // Parameterised read of one currency; an unknown id returns null.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tWaehrung] WHERE [kWaehrung]=@id",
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
        public WaehrungEntity Get(int id)
        {
            // Non-generic wrapper over the overridable generic lookup.
            return this.Get<WaehrungEntity>(
                id);
        }
    }
}
