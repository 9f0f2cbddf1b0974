using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;

namespace CYLATRO.Database.Repositories.Report
{
    /// <summary>
    /// The repository base for the table Report.tFile.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class FileRepositoryBase : EntityRepository<FileEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepositoryBase"/> class.
        /// </summary>
        /// <param name="factory">The <see cref="DbConnectionFactory"/>.</param>
        public FileRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepositoryBase"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDbConnection"/> to use.</param>
        /// <param name="disposeConnection">Should set to <c>true</c> when the given connection should be disposed on call of <see cref="IRepository.Dispose"/>, otherwise <c>false</c>.</param>
        public FileRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepositoryBase"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDatabaseConnection"/> to use.</param>
        public FileRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #region Custom Finder Methods

        /// <summary>
        /// Gets the <see cref="FileEntity"/> with the given id.
        /// </summary>
        /// <typeparam name="T">Type of the item.</typeparam>
        /// <param name="id">The id.</param>
        protected virtual T Get<T>(int id) where T : FileEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [Report].[tFile] WHERE [kFile]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="FileEntity"/> with the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        public FileEntity Get(int id) => Get<FileEntity>(id);

        /// <summary>
        /// Gets the <see cref="FileEntity"/> with the given referenzId and referenztyp.
        /// </summary>
        /// <typeparam name="T">Type of the item.</typeparam>
        /// <param name="referenzId">The referenz id.</param>
        /// <param name="referenztyp">The referenztyp.</param>
        public virtual T GetByReferenzIdAndByReferenztyp<T>(int referenzId, byte referenztyp) where T : FileEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [Report].[tFile] WHERE [kReferenz]=@referenzId AND [nReferenztyp]=@referenztyp",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@referenzId", SqlDbType.Int) { Value = referenzId },
                new SqlParameter("@referenztyp", SqlDbType.TinyInt) { Value = referenztyp }).FirstOrDefault();
        }

        #endregion Custom Finder Methods
    }

    /// <summary>
    /// The repository for the table Report.tFile.
    /// </summary>
    public class FileRepository : FileRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepository"/> class.
        /// </summary>
        /// <param name="factory">The <see cref="DbConnectionFactory"/>.</param>
        public FileRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepository"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDbConnection"/> to use.</param>
        /// <param name="disposeConnection">Should set to <c>true</c> when the given connection should be disposed on call of <see cref="IRepository.Dispose"/>, otherwise <c>false</c>.</param>
        public FileRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report.FileRepository"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDatabaseConnection"/> to use.</param>
        public FileRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
