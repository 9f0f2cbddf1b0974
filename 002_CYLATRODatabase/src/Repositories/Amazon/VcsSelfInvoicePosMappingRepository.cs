/*
 * Adds a batched read of self-invoice position mappings on top of the inherited Get, which needs
 * all three keys. FindByVcsData takes any number of kVCSData ids and runs one IN query per batch
 * on the connection from GetConnection. It then gathers the rows of every batch into a single
 * list, in batch order.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using CYLATRO.Database.Entities.Amazon;
    using CYLATRO.Shared.Extensions;
    using cylatroTools.Linq;
    
    
    public class VcsSelfInvoicePosMappingRepository : VcsSelfInvoicePosMappingRepositoryBase
    {
        public VcsSelfInvoicePosMappingRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsSelfInvoicePosMappingRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsSelfInvoicePosMappingRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
        
        /// <summary>
        /// The result list starts empty and is returned as is when the input holds no ids, because
        /// then no batch and no query is produced.
        /// </summary>
        public List<VcsSelfInvoicePosMappingEntity> FindByVcsData(IEnumerable<int> vcsSelfInvoiceIds)
        {
            var results = new List<VcsSelfInvoicePosMappingEntity>();
            // Distinct runs before batching, so an id that is repeated in the input is sent in
            // only one query. InSetsOf(300) receives 300 as the batch size that limits the length
            // of each IN list.
            foreach (var inSet in vcsSelfInvoiceIds.Distinct().InSetsOf(300))
            {
                // The ids are ints, so string.Join writes them as plain numbers: ids 5 and 9 give
                // "IN (5, 9)". Only the two position keys, kVCSData and nQuantity are selected.
                // Unlike the generated Get, this call passes no MissingPropertiesAction or
                // result-set option.
                results.AddRange(this.GetConnection().Query<VcsSelfInvoicePosMappingEntity>("SELECT \r\n\ttVcsSelfInvoicePosMapping.kAmazonBestellungPos,\r\n\ttVcsSelfInvoicePosMapping.kBestellPos, \r\n\ttVcsSelfInvoicePosMapping.kVCSData, \r\n\ttVcsSelfInvoicePosMapping.nQuantity\r\nFROM [Amazon].[tVcsSelfInvoicePosMapping]\r\nWHERE tVcsSelfInvoicePosMapping.kVCSData IN (" + string.Join(", ", inSet) + ")"));
            }
            return results;
        }
    }
}
