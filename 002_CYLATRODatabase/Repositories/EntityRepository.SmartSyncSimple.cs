using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database.Repositories
{
    public partial class EntityRepository<TEntity>
    {
        /// <summary>
        /// Sync of a list without change tracking: only entities whose status is dirty (changed, or not tracked at all)
        /// are written; one that already exists is updated, the others are created. Rows missing from the list are
        /// not known here and stay.
        /// </summary>
        private void SmartSyncSimple(IEnumerable<TEntity> entities)
        {
            var dirty = entities.Where(entity => GetEntityStatus(entity) == EntityStatus.StatusDirty).ToList();
            if (dirty.Count == 0)
                return;

            var existing = dirty.Where(Exists).ToList();
            Update(existing);
            Create(dirty.Except(existing).ToList());
        }
    }
}
