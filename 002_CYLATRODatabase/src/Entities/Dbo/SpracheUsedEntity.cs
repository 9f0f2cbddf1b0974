/*
 * Shows the tSpracheUsed primary key both as the int SpracheId and as a SpracheKey, so that
 * writing either one updates the same stored id.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Domain.Base;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Dbo
{
    public class SpracheUsedEntity : SpracheUsedEntityBase
	{
        public CYLATRO.Data.Contracts.Keys.SpracheKey SpracheKey
        {
            get
            {
                // An id of zero or less gives a key from the parameterless constructor. A null key
                // written through the setter stores 0.
                if (this.SpracheId > 0)
                    return new SpracheKey(this.SpracheId);
                else
                    return new SpracheKey();
            }
            set
            {
                this.Set(kSprache => this.SpracheId = kSprache, this.SpracheId, value?.kSprache ?? 0, "SpracheKey");
            }
        }

        public override int SpracheId
        {
            get => base.SpracheId;
            set
            {
                // Raises SpracheKey only when Set reports a change, because the key getter is
                // derived from this id.
                if (this.Set(id => base.SpracheId = id, base.SpracheId, value, nameof(this.SpracheId)))
                {
                    this.OnPropertyChanged(nameof(this.SpracheKey));
                }
            }
        }
    }
}
