/*
 * Maps a subset of Rechnung.tRechnung onto an entity. Each column has a protected backing field
 * and a virtual property whose getter and setter go through EntityBase's Get and Set. CopyTo
 * carries all twelve fields to another instance. The Column attributes give the SQL names and
 * types: kRechnung is the identity key, and the other k-prefixed columns are nullable ints.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Object representation of <c>Rechnung.tRechnung</c> with the columns <see cref="RechnungEntity"/> builds on;
    /// other columns of a loaded row are ignored.
    /// </summary>
    [Table("tRechnung", Schema = "Rechnung")]
    public class RechnungEntityBase : EntityBase
    {
        /// <summary>
        /// The backing fields are protected, so derived entities and CopyTo can read and write them
        /// without the Get/Set hooks.
        /// </summary>
        protected int _id;
        protected int? _benutzerId;
        protected int? _kundeId;
        protected int? _firmaHistoryId;
        protected int? _zahlungsartId;
        protected int? _spracheId;
        protected int? _farbeId;
        protected int? _kundengruppeId;
        protected int? _plattformId;
        protected int? _shopId;
        protected int? _versandArtId;
        /// <summary>
        /// A tinyint flag held as byte rather than bool, matching the column type; any value from 0
        /// to 255 is stored as given.
        /// </summary>
        protected byte _istExterneRechnung;

        /// <summary>
        /// The database generates this value on insert; a new instance keeps the default 0 until
        /// something sets it.
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            // Reads go through Get and writes through Set, so EntityBase can apply its hooks; Set
            // raises the change events that mark the property dirty.
            get => Get(_id);
            set => Set(ref _id, value);
        }

        [Column("kBenutzer", TypeName = "int")]
        public virtual int? BenutzerId
        {
            get => Get(_benutzerId);
            set => Set(ref _benutzerId, value);
        }

        [Column("kKunde", TypeName = "int")]
        public virtual int? KundeId
        {
            get => Get(_kundeId);
            set => Set(ref _kundeId, value);
        }

        [Column("kFirmaHistory", TypeName = "int")]
        public virtual int? FirmaHistoryId
        {
            get => Get(_firmaHistoryId);
            set => Set(ref _firmaHistoryId, value);
        }

        [Column("kZahlungsart", TypeName = "int")]
        public virtual int? ZahlungsartId
        {
            get => Get(_zahlungsartId);
            set => Set(ref _zahlungsartId, value);
        }

        [Column("kSprache", TypeName = "int")]
        public virtual int? SpracheId
        {
            get => Get(_spracheId);
            set => Set(ref _spracheId, value);
        }

        [Column("kFarbe", TypeName = "int")]
        public virtual int? FarbeId
        {
            get => Get(_farbeId);
            set => Set(ref _farbeId, value);
        }

        [Column("kKundengruppe", TypeName = "int")]
        public virtual int? KundengruppeId
        {
            get => Get(_kundengruppeId);
            set => Set(ref _kundengruppeId, value);
        }

        [Column("kPlattform", TypeName = "int")]
        public virtual int? PlattformId
        {
            get => Get(_plattformId);
            set => Set(ref _plattformId, value);
        }

        [Column("kShop", TypeName = "int")]
        public virtual int? ShopId
        {
            get => Get(_shopId);
            set => Set(ref _shopId, value);
        }

        [Column("kVersandArt", TypeName = "int")]
        public virtual int? VersandArtId
        {
            get => Get(_versandArtId);
            set => Set(ref _versandArtId, value);
        }

        [Column("nIstExterneRechnung", TypeName = "tinyint")]
        public virtual byte IstExterneRechnung
        {
            get => Get(_istExterneRechnung);
            set => Set(ref _istExterneRechnung, value);
        }

        /// <summary>
        /// Copies the raw fields directly and bypasses Set, so the target raises no change events.
        /// A target that is not a RechnungEntityBase is left untouched.
        /// </summary>
        protected override void CopyTo(EntityBase item)
        {
            if (!(item is RechnungEntityBase entity)) return;

            entity._id = _id;
            entity._benutzerId = _benutzerId;
            entity._kundeId = _kundeId;
            entity._firmaHistoryId = _firmaHistoryId;
            entity._zahlungsartId = _zahlungsartId;
            entity._spracheId = _spracheId;
            entity._farbeId = _farbeId;
            entity._kundengruppeId = _kundengruppeId;
            entity._plattformId = _plattformId;
            entity._shopId = _shopId;
            entity._versandArtId = _versandArtId;
            entity._istExterneRechnung = _istExterneRechnung;
        }
    }
}
