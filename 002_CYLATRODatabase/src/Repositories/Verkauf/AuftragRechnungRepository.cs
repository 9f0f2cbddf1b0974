// DBOCNG generated file based on AuftragRechnungRepository.cna using the Virt template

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
  public class AuftragRechnungRepository : AuftragRechnungRepositoryBase {

    /// <summary>
    /// Hands the factory to the base class. Get there needs both kAuftrag and kRechnung to find a
    /// row.
    /// </summary>
    public AuftragRechnungRepository(DbConnectionFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// The disposeConnection flag is passed on unchanged to the base class.
    /// </summary>
    public AuftragRechnungRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    /// <summary>
    /// FindByAuftragId and FindByRechnungId query through DbConnectionManager.Current, not this
    /// connection; duplicate keys are dropped before batching.
    /// </summary>
    public AuftragRechnungRepository(IDatabaseConnection connection) : base(connection)
    {
    }

  }
}
