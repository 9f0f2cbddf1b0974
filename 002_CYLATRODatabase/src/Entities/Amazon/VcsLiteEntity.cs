using CYLATRO.CYLATRO.Framework.Databinding.EntityBase;
using CYLATRO.CYLATRO.Framework.Databinding.Interfaces;
using CYLATRO.Shared.DataAccess.Classes.Entities;

namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// Concrete entity for the database layer; all fields and behaviour are inherited from
    /// VcsLiteEntityBase.
    /// </summary>
    public class VcsLiteEntity : VcsLiteEntityBase
    {
        public VcsLiteEntity() : base() { }
    }
}
