using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database.Entities.SCX;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SCX
{
    /// <summary>
    /// The repository base for the table SCX.tUploadData.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class UploadDataRepositoryBase : EntityRepository<UploadDataEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepositoryBase"/> class.
        /// </summary>
        /// <param name="factory">The <see cref="DbConnectionFactory"/>.</param>
        public UploadDataRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepositoryBase"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDbConnection"/> to use.</param>
        /// <param name="disposeConnection">Should set to <c>true</c> when the given connection should be disposed on call of <see cref="IRepository.Dispose"/>, otherwise <c>false</c>.</param>
        public UploadDataRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepositoryBase"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDatabaseConnection"/> to use.</param>
        public UploadDataRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #region Custom Finder Methods

        /// <summary>
        /// Gets the <see cref="UploadDataEntity"/> with the given id.
        /// </summary>
        /// <typeparam name="T">Type of the item.</typeparam>
        /// <param name="id">The id.</param>
        protected virtual T Get<T>(int id) where T : UploadDataEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [SCX].[tUploadData] WHERE [kUploadData]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="UploadDataEntity"/> with the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        public UploadDataEntity Get(int id) => Get<UploadDataEntity>(id);
        #endregion
    }

    /// <summary>
    /// The repository for the table SCX.tUploadData.
    /// </summary>
    public class UploadDataRepository : UploadDataRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepository"/> class.
        /// </summary>
        /// <param name="factory">The <see cref="DbConnectionFactory"/>.</param>
        public UploadDataRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepository"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDbConnection"/> to use.</param>
        /// <param name="disposeConnection">Should set to <c>true</c> when the given connection should be disposed on call of <see cref="IRepository.Dispose"/>, otherwise <c>false</c>.</param>
        public UploadDataRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SCX.UploadDataRepository"/> class.
        /// </summary>
        /// <param name="connection">An open and valid <see cref="IDatabaseConnection"/> to use.</param>
        public UploadDataRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        #region Getter

        public List<UploadDataEntity> GetScxInvoiceEntries(IEnumerable<int> rechnungKeys)
        {
            var result = new List<UploadDataEntity>();

            foreach (var chunk in rechnungKeys.Distinct().InSetsOf(300))
            {
                result.AddRange(
                    GetConnection().Query<UploadDataEntity>(
                        @"SELECT *
FROM SCX.tUploadData
WHERE tUploadData.kRechnung IN (" + 
                                    string.Join(", ", chunk) + 
                                    ");"
                    )
                );
            }
            return result;
        }
        public List<UploadDataEntity> GetScxInvoiceCorrectionEntries(IEnumerable<int> rechnungskorrekturKeys)
        {
            var result = new List<UploadDataEntity>();

            foreach (var chunk in rechnungskorrekturKeys.Distinct().InSetsOf(300))
            {
                result.AddRange(
                    GetConnection().Query<UploadDataEntity>(
                        @"SELECT *
FROM SCX.tUploadData
WHERE tUploadData.kGutschrift IN (" + 
                                    string.Join(", ", chunk) + 
                                    ");"
                    )
                );
            }
            return result;
        }
       
        #endregion
    }
}
