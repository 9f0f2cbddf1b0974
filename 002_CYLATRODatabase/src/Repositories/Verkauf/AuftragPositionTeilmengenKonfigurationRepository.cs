// DBOCNG generated file based on AuftragPositionTeilmengenKonfigurationRepository.cna using the Virt template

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
  public class AuftragPositionTeilmengenKonfigurationRepository : AuftragPositionTeilmengenKonfigurationRepositoryBase {

    /// <summary>
    /// Adds no members of its own, so lookups such as Get(auftragPositionId, dimensionId) and the
    /// FindBy methods come from the base class; this constructor only hands the factory on.
    /// </summary>
    public AuftragPositionTeilmengenKonfigurationRepository(DbConnectionFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// Both arguments go unchanged through the base class to EntityRepository, which decides what
    /// disposeConnection does.
    /// </summary>
    public AuftragPositionTeilmengenKonfigurationRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    /// <summary>
    /// Forwards the existing IDatabaseConnection to the matching base constructor.
    /// </summary>
    public AuftragPositionTeilmengenKonfigurationRepository(IDatabaseConnection connection) : base(connection)
    {
    }

  }
}
