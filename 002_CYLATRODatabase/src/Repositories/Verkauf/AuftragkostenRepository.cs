// DBOCNG generated file based on AuftragkostenRepository.cna using the Virt template

using System.Data;
using System.Data.SqlClient;
using cylatroTools.Linq;
using CYLATRO;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Verkauf
{
  /// <summary>
  /// Generated on:  
  /// Template: Virt
  /// </summary>
  public class AuftragkostenRepository : AuftragkostenRepositoryBase {

    /// <summary>
    /// Hands the factory to the base class; Get and the FindBy lookups come from
    /// AuftragkostenRepositoryBase.
    /// </summary>
    public AuftragkostenRepository(DbConnectionFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// The disposeConnection flag is passed on unchanged to the base class.
    /// </summary>
    public AuftragkostenRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    /// <summary>
    /// FindByAuftragPositionId and FindBySettlementPosId query through DbConnectionManager.Current,
    /// not this connection; only Get goes through GetConnection().
    /// </summary>
    public AuftragkostenRepository(IDatabaseConnection connection) : base(connection)
    {
    }

  }
}
