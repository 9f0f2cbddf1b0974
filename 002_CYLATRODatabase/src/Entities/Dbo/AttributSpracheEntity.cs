/*
 * Adds typed AttributKey and SpracheKey properties over the two composite key columns, keeping
 * each key and its integer id in step. Setting a key assigns the id through the overridden id
 * property, and that override also raises the key's change notice. Keys hold no state of their own
 * and are rebuilt from the ids on every read.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects;

namespace CYLATRO.Database.Entities.Dbo
{
    public class AttributSpracheEntity : AttributSpracheEntityBase
    {
        /// <summary>
        /// Property for <see cref="AttributKey"/>
        /// </summary>
        public AttributKey AttributKey
        {
            get => new AttributKey(this.AttributId);

            // A null key falls back to default, so AttributId becomes 0.
            set => this.Set(
                id => this.AttributId = id,
                this.AttributId,
                (value != null ? value.kAttribut : (int?)null) ?? default,
                nameof(this.AttributKey));
        }
        /// <summary>
        /// Property for <see cref="SpracheKey"/>
        /// </summary>
        public SpracheKey SpracheKey
        {
            get => new SpracheKey(this.SpracheId);

            set => this.Set(
                id => this.SpracheId = id,
                this.SpracheId,
                (value != null ? value.kSprache : (int?)null) ?? default,
                nameof(this.SpracheKey));
        }


        #region 
        
        public override int AttributId
        {
            get => base.AttributId;
            set
            {
                // The key notice follows only when Set reports a change, so reassigning the same
                // id raises none for AttributKey.
                if (this.Set(id => base.AttributId = id, base.AttributId, value))
                {
                    this.OnPropertyChanged(nameof(this.AttributKey));
                }
            }
        }
        public override int SpracheId
        {
            get => base.SpracheId;
            set
            {
                if (this.Set(id => base.SpracheId = id, base.SpracheId, value))
                {
                    this.OnPropertyChanged(nameof(this.SpracheKey));
                }
            }
        }
        #endregion
    }
}
