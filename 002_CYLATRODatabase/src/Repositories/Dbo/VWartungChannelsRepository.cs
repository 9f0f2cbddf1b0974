/*
 * Exposes dbo.vWartungChannels through EntityRepository<VWartungChannelsEntity>; both classes only
 * forward one of three connection sources (a factory, a raw IDbConnection with a disposal flag, or
 * an IDatabaseConnection) to the base constructor and add no queries of their own.
 */
using System.Data;
using JetBrains.Annotations;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Repositories.Dbo
{
  public class VWartungChannelsRepository : VWartungChannelsRepositoryBase
  {
    public VWartungChannelsRepository([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    /// <summary>
    /// disposeConnection is handed on unchanged to the base class.
    /// </summary>
    public VWartungChannelsRepository([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public VWartungChannelsRepository([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }
  }
  
  public class VWartungChannelsRepositoryBase : EntityRepository<VWartungChannelsEntity>
  {
    public VWartungChannelsRepositoryBase([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    public VWartungChannelsRepositoryBase([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public VWartungChannelsRepositoryBase([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }
  }
}
