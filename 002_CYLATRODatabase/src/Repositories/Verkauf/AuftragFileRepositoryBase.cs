// DBOCNG generated file based on AuftragFileRepositoryBase.cna using the Standard template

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
  /// Generated on: 5.3.2026 14:09:08
  /// Template: Standard
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
  [DebuggerNonUserCode]
  public class AuftragFileRepositoryBase : EntityRepository<AuftragFileEntity> {

    public AuftragFileRepositoryBase(DbConnectionFactory factory) : base(factory)
    {
    }

    public AuftragFileRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public AuftragFileRepositoryBase(IDatabaseConnection connection) : base(connection)
    {
    }

    protected virtual T Get<T>(int id)
     where T : AuftragFileEntity, new()
    {
      return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragFile] WHERE [kAuftragFile]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
    }

    public AuftragFileEntity Get(int id)
    {
      return Get<AuftragFileEntity>(id);
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragFile_ibfk_1
    /// </summary>
    /// <param name="keys">kAuftrag</param>
    /// <returns>IList&lt;AuftragFileEntity&gt;</returns>
    public IList<AuftragFileEntity> FindByAuftragId(IEnumerable<int> keys)
    {
      var result = new List<AuftragFileEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragFileEntity>("WHERE tAuftragFile.kAuftrag IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragFile_ibfk_2
    /// </summary>
    /// <param name="keys">kFile</param>
    /// <returns>IList&lt;AuftragFileEntity&gt;</returns>
    public IList<AuftragFileEntity> FindByFileId(IEnumerable<int> keys)
    {
      var result = new List<AuftragFileEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragFileEntity>("WHERE tAuftragFile.kFile IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }
  }
}
