/*
 * Concrete entity for DbeS.tLieferadresse rows; its columns, keys and copying all come from
 * LieferadresseEntityBase.
 */
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.DbeS
{
    public class LieferadresseEntity : LieferadresseEntityBase
    {
        public LieferadresseEntity() { }
    }
}
