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
    /// Repository for the dbo.tSpracheUsed table, keyed by kSprache rather than by a surrogate id.
    /// Constructors pass the connection source straight to EntityRepository, which decides who
    /// disposes it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class SpracheUsedRepositoryBase : EntityRepository<SpracheUsedEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public SpracheUsedRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public SpracheUsedRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public SpracheUsedRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified spracheId.
        /// </summary>
        /// <param name="spracheId">The spracheId.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int spracheId)
            where T : SpracheUsedEntity, new()
        {
            // TOP(1) with FirstOrDefault yields at most one row; an unknown spracheId returns null
            // rather than throwing. Columns without a matching property are ignored.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tSpracheUsed] WHERE [kSprache]=@spracheId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new IDbDataParameter[]{
                    new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }
                }).FirstOrDefault();
        }


        /// <summary>
        /// Gets the specified spracheId.
        /// </summary>
        /// <param name="spracheId">The spracheId.</param>
        /// <returns>The entity.</returns>
        public SpracheUsedEntity Get(int spracheId)
        {
            // Non-generic entry point; subclasses can override the generic overload to materialise
            // a derived entity type.
            return this.Get<SpracheUsedEntity>(
                spracheId);
        }
    }
}
