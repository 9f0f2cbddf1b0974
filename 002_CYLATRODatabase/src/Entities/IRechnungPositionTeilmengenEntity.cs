/*
 * Adds a RechnungPositionKey to the ITeilmengenEntity contract, so implementers carry both the
 * factors and that key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities
{
    public interface IRechnungPositionTeilmengenEntity : ITeilmengenEntity
    {
        RechnungPositionKey RechnungPositionKey { get; set; }
    }
}
