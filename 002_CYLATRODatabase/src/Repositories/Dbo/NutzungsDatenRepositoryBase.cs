using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.Repositories;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Shared;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database.Repositories.Dbo
{
    // disable obsolescence warnings
	#pragma warning disable CS0612

    /// <summary>
    /// Repository class for <see cref="NutzungsDatenEntity" /> entity type.
    /// </summary>
    public class NutzungsDatenRepositoryBase : EntityRepository<NutzungsDatenEntity>
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="NutzungsDatenRepositoryBase" /> class.
        /// </summary>
        public NutzungsDatenRepositoryBase(DbConnectionFactory factory) : base(factory) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NutzungsDatenRepositoryBase" /> class.
        /// </summary>
        public NutzungsDatenRepositoryBase(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NutzungsDatenRepositoryBase" /> class.
        /// </summary>
        public NutzungsDatenRepositoryBase(IDatabaseConnection connection) : base(connection) { }

        #region Read

        /// <summary>
        /// Returns the entity instace of type <typeparamref name="T" /> with the given ID.
        /// </summary>
        /// <param name="id">The Id of the requried entity.</param>
        /// <returns>The instance of type <typeparamref name="T" /> with the specified ID or null, if the entity cannot be found.</returns>
        protected T Get<T>(Int32 id) where T : NutzungsDatenEntity, new()
        {
            // The key goes in as a typed int parameter rather than being spliced into the SQL
            // text. TOP(1) with FirstOrDefault yields at most one row, and null when no row
            // matches the key.
            return ((IDbConnection)GetConnection()).Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tNutzungsDaten] WHERE [kNutzungsDaten]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        /// <summary>
        /// Returns a new instace of <see cref="NutzungsDatenEntity" /> with the given ID.
        /// </summary>
        /// <param name="id">The Id of the required record.</param>
        /// <returns>An instance of <see cref="NutzungsDatenEntity" /> with the specified ID or null, if the ID is not found.</returns>
        public NutzungsDatenEntity Get(Int32 id)
        {
            // Delegates to the generic overload with the concrete entity type. Derived
            // repositories can call the protected generic Get to materialise a subclass of the
            // entity instead.
            return Get<NutzungsDatenEntity>(id);
        }

        #endregion Read
    }
}
