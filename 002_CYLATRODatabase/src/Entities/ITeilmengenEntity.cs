/*
 * Base contract that the order and invoice position interfaces extend: a DefinitionKey plus
 * separate decimal LagerFactor and PreisFactor.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities
{
    public interface ITeilmengenEntity
    {
        DefinitionKey DefinitionKey { get; set; }
        decimal LagerFactor { get; set; }
        decimal PreisFactor { get; set; }
    }
}
