/*
 * Concrete entity deriving from RechnungadresseEntityBase, adding no members or behaviour of its
 * own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.DbeS
{
    public class RechnungadresseEntity : RechnungadresseEntityBase
    {
        public RechnungadresseEntity() { }
    }
}
