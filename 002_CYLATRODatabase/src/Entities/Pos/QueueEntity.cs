using System;
using CYLATRO.Database.Structure;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Pos
{
    /// <summary>
    /// Represents the configurable data entity of <c>Pos.tQueue</c>
    /// </summary>
    public partial class QueueEntity : QueueEntityBase
    {
    }

    /// <summary>
    /// Represents the fixed data entity of <c>Pos.tQueue</c>
    /// </summary>
    [Table("tQueue", Schema = "Pos")]
    public partial class QueueEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Schema

        /// <summary>
        /// Column lists here feed the key and unique checks, so they must match the real table
        /// column names such as kQueue, not the property names.
        /// </summary>
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Pos_tQueue = new PrimaryKeyConstraint(nameof(PK_Pos_tQueue), new[] { "kQueue" });
        }
        #endregion

        /// <summary>
        /// Backing fields are read and written only through Get and Set in the properties, so that
        /// changes are reported, while CopyTo writes them directly.
        /// </summary>
        protected int _id;

        protected string _fehler;

        protected string _json;

        /// <summary>
        /// Held as byte to match the tinyint column, so the count can only range from 0 to 255;
        /// incrementing past 255 in unchecked code wraps to 0.
        /// </summary>
        protected byte _count;

        protected int _failedStep;

        protected int _shopSubShopId;

        protected int _auftragId;

        protected int _shopId;

        /// <summary>
        /// Maps to a bit column, so the flag is stored as 0 or 1 with nothing in between.
        /// </summary>
        protected bool _inBearbeitung;

        /// <summary>
        /// The primary key of <c>Pos.tQueue.kQueue</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("kQueue", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual Int32 Id
        {
            get { return Get<Int32>(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.cFehler</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("cFehler", TypeName="nvarchar")]
        public virtual String Fehler
        {
            get { return Get<String>(_fehler); }
            set { Set(ref _fehler, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.cJson</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("cJson", TypeName="nvarchar")]
        public virtual String Json
        {
            get { return Get<String>(_json); }
            set { Set(ref _json, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.nCount</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("nCount", TypeName="tinyint")]
        public virtual Byte Count
        {
            get { return Get<Byte>(_count); }
            set { Set(ref _count, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.nFailedStep</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("nFailedStep", TypeName="int")]
        public virtual Int32 FailedStep
        {
            get { return Get<Int32>(_failedStep); }
            set { Set(ref _failedStep, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.kShopSubShop</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("kShopSubShop", TypeName="int")]
        public virtual Int32 ShopSubShopId
        {
            get { return Get<Int32>(_shopSubShopId); }
            set { Set(ref _shopSubShopId, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.kAuftrag</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("kAuftrag", TypeName="int")]
        public virtual Int32 AuftragId
        {
            get { return Get<Int32>(_auftragId); }
            set { Set(ref _auftragId, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.kShop</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("kShop", TypeName="int")]
        public virtual Int32 ShopId
        {
            get { return Get<Int32>(_shopId); }
            set { Set(ref _shopId, value); }
        }

        /// <summary>
        /// <c>Pos.tQueue.nInBearbeitung</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Column("nInBearbeitung", TypeName="bit")]
        public virtual Boolean InBearbeitung
        {
            get { return Get<Boolean>(_inBearbeitung); }
            set { Set(ref _inBearbeitung, value); }
        }

        /// <summary>
        /// Copies every backing field, the identity key included, onto another instance of this
        /// type; when the target is of another type, nothing is copied.
        /// </summary>
        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            // The as cast yields null for a null or foreign target, so the guard below covers both
            // cases without throwing.
            QueueEntityBase entity = item as QueueEntityBase;
            if(entity != null)
            {
                // Writing the fields directly skips Set, so the target raises no change reports
                // for these values.
                entity._id = _id;
                entity._fehler = _fehler;
                // Strings are immutable, so sharing the reference between source and copy is
                // harmless.
                entity._json = _json;
                entity._count = _count;
                entity._failedStep = _failedStep;
                entity._shopSubShopId = _shopSubShopId;
                entity._auftragId = _auftragId;
                entity._shopId = _shopId;
                entity._inBearbeitung = _inBearbeitung;
            }
        }
    }
}
