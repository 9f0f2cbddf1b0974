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
    /// Repository for dbo.tUmlagerungPos with a single-row lookup by the surrogate key
    /// kUmlagerungPos.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class UmlagerungPosRepositoryBase : EntityRepository<UmlagerungPosEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public UmlagerungPosRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public UmlagerungPosRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public UmlagerungPosRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int id)
            where T : UmlagerungPosEntity, new()
        {
            // Returns null when no row has this id; TOP(1) caps the result at one row.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tUmlagerungPos] WHERE [kUmlagerungPos]=@id",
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
        public UmlagerungPosEntity Get(int id)
        {
            // Non-generic wrapper; overriding the generic Get changes this path too.
            return this.Get<UmlagerungPosEntity>(
                id);
        }
    }
}
