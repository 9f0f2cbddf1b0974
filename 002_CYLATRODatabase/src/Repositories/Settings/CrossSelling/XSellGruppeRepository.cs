/*
 * Repository class that only forwards each of its three connection forms (factory, raw
 * IDbConnection with dispose flag, IDatabaseConnection) to XSellGruppeRepositoryBase, from which
 * all its queries come.
 */
using CYLATRO.Database.Entities.Settings.CrossSelling;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Settings.CrossSelling
{
	/// <summary>
	/// Declares no members of its own beyond the forwarding constructors.
	/// </summary>
	public class XSellGruppeRepository : XSellGruppeRepositoryBase
	{
		 /// <inheritdoc />
        public XSellGruppeRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public XSellGruppeRepository(System.Data.IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <inheritdoc />
        public XSellGruppeRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
