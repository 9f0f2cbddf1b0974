/*
 * Exposes FulfillmentNetwork.vFulfillerLieferscheinWarehouseInfo through
 * EntityRepository<VFulfillerLieferscheinWarehouseInfoEntity>. Neither class defines a query; each
 * constructor overload just forwards its connection source, whether a DbConnectionFactory, an
 * IDbConnection with a disposal flag, or an IDatabaseConnection, to the base constructor.
 */
using System.Data;
using JetBrains.Annotations;
using CYLATRO.Database.Entities.FulfillmentNetwork;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
  public class VFulfillerLieferscheinWarehouseInfoRepository : VFulfillerLieferscheinWarehouseInfoRepositoryBase
  {
    public VFulfillerLieferscheinWarehouseInfoRepository([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    /// <summary>
    /// The disposeConnection flag is passed through unchanged to the base constructor along with
    /// the connection.
    /// </summary>
    public VFulfillerLieferscheinWarehouseInfoRepository([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public VFulfillerLieferscheinWarehouseInfoRepository([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }
  }
  
  public class VFulfillerLieferscheinWarehouseInfoRepositoryBase : EntityRepository<VFulfillerLieferscheinWarehouseInfoEntity>
  {
    public VFulfillerLieferscheinWarehouseInfoRepositoryBase([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    public VFulfillerLieferscheinWarehouseInfoRepositoryBase([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public VFulfillerLieferscheinWarehouseInfoRepositoryBase([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }
  }
}
