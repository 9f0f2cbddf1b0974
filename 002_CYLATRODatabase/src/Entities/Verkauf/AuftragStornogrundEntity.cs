/*
 * A cancellation-reason row, also exposed as IStornogrund, whose Id lives in an
 * AuftragStornogrundKey.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;

    public class AuftragStornogrundEntity : AuftragStornogrundEntityBase, IStornogrund
    {
        #region Properties

        /// <summary>
        /// Stays null until a key or an Id is assigned.
        /// </summary>
        private AuftragStornogrundKey _auftragStornogrundKey;
        public AuftragStornogrundKey AuftragStornogrundKey
        {
            get
            {
                return _auftragStornogrundKey;
            }
            set
            {
                if (Set(ref _auftragStornogrundKey, value, nameof(AuftragStornogrundKey))) {
                	MarkDirty(nameof(Id));
                }
            }
        }

        public override int Id
        {
            get
            {
                // With no key yet, Id reads as 0, the int default.
                return AuftragStornogrundKey?.kAuftragStornogrund ?? default(int);
            }
            set
            {
                // Writing Id replaces the whole key, so Id is marked dirty through the key setter.
                AuftragStornogrundKey = new AuftragStornogrundKey(value);
            }
        }

        #endregion
    }
}
