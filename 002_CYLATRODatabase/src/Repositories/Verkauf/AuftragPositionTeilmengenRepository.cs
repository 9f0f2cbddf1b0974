// DBOCNG generated file based on AuftragPositionTeilmengenRepository.cna using the Virt template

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
  public class AuftragPositionTeilmengenRepository : AuftragPositionTeilmengenRepositoryBase {

    /// <summary>
    /// Hands the factory to the base class. Get there looks rows up by kAuftragPosition alone and
    /// returns null when none matches.
    /// </summary>
    public AuftragPositionTeilmengenRepository(DbConnectionFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// The disposeConnection flag is passed on unchanged to the base class.
    /// </summary>
    public AuftragPositionTeilmengenRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    /// <summary>
    /// FindByAuftragPositionId queries through DbConnectionManager.Current, not this connection;
    /// only Get goes through GetConnection().
    /// </summary>
    public AuftragPositionTeilmengenRepository(IDatabaseConnection connection) : base(connection)
    {
    }

  }
}
