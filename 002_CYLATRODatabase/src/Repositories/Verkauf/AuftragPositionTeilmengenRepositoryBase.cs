// DBOCNG generated file based on AuftragPositionTeilmengenRepositoryBase.cna using the Standard template

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using cylatroTools.Linq;
using System.Diagnostics;
using System.Linq;
using CYLATRO;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Verkauf
{
  /// <summary>
  /// Generated on: 5.3.2026 14:09:09
  /// Template: Standard
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
  [DebuggerNonUserCode]
  public class AuftragPositionTeilmengenRepositoryBase : EntityRepository<AuftragPositionTeilmengenEntity> {

    public AuftragPositionTeilmengenRepositoryBase(DbConnectionFactory factory) : base(factory)
    {
    }

    public AuftragPositionTeilmengenRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public AuftragPositionTeilmengenRepositoryBase(IDatabaseConnection connection) : base(connection)
    {
    }

    protected virtual T Get<T>(int auftragPositionId)
     where T : AuftragPositionTeilmengenEntity, new()
    {
      return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragPositionTeilmengen] WHERE [kAuftragPosition]=@auftragPositionId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@auftragPositionId", SqlDbType.Int) { Value = auftragPositionId }
).FirstOrDefault();
    }

    public AuftragPositionTeilmengenEntity Get( int auftragPositionId)
    {
      return Get<AuftragPositionTeilmengenEntity>(auftragPositionId);
    }

    /// <summary>
    /// Implements: OneToMany - tauftragpositionteilmengen_ibfk_1
    /// </summary>
    /// <param name="keys">kAuftragPosition</param>
    /// <returns>IList&lt;AuftragPositionTeilmengenEntity&gt;</returns>
    public IList<AuftragPositionTeilmengenEntity> FindByAuftragPositionId(IEnumerable<int> keys)
    {
      var result = new List<AuftragPositionTeilmengenEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragPositionTeilmengenEntity>("WHERE tAuftragPositionTeilmengen.kAuftragPosition IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }
  }
}
