using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database.Entities.Settings.CrossSelling;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Repositories.Settings.CrossSelling
{
    /// <summary>
    /// The repository base for the table dbo.tXSellGruppe.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class XSellGruppeRepositoryBase : EntityRepository<XSellGruppeEntity>
    {
        public XSellGruppeRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public XSellGruppeRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public XSellGruppeRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #region Custom Finder Methods
        protected virtual T Get<T>(int id, int spracheId) where T : XSellGruppeEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [dbo].[tXSellGruppe] WHERE [kXSellGruppe]=@id AND [kSprache]=@spracheId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) {Value = id},
                new SqlParameter("@spracheId", SqlDbType.Int) {Value = spracheId}).FirstOrDefault();
        }

        public XSellGruppeEntity Get(int id, int spracheId) => Get<XSellGruppeEntity>(id, spracheId);

        #endregion
    }
}
