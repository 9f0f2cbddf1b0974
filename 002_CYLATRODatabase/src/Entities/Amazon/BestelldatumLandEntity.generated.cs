namespace CYLATRO.Database.Entities.Amazon
{
    using CYLATRO.Database;
    using CYLATRO.Domain.Base;
    using cylatroTools;
    using log4net;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

    /// <summary>
    /// Enthält das Datum der letzten Bestellungen, VCS und VCS-Lite Daten zu einem Land
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Description("Enthält das Datum der letzten Bestellungen, VCS und VCS-Lite Daten zu einem Land")]
    [Table("tBestelldatumLand", Schema = "Amazon")]
    public class BestelldatumLandEntityBase : EntityBase
    {
        #region Constructors

        public BestelldatumLandEntityBase()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Interne Id
        /// </summary>
        [Column("kBestelldatumLand", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Description("Interne Id")]
        public virtual int Id
        {
            get { return _id; }
            set { SetScalar(out _id, value, "Id"); }
        }

        /// <summary>
        /// Amazon Konto Id aus dbo.pf_user
        /// </summary>
        [Column("kUser", TypeName = "int")]
        [Description("Amazon Konto Id aus dbo.pf_user")]
        public virtual int UserId
        {
            get { return _userId; }
            set { SetScalar(out _userId, value, "UserId"); }
        }

        /// <summary>
        /// Datum der letzten Amazonbestellung
        /// </summary>
        [Column("dBestellDatum", TypeName = "datetime")]
        [Description("Datum der letzten Amazonbestellung")]
        public virtual DateTime? BestellDatum
        {
            get { return _bestellDatum; }
            set { SetScalar(out _bestellDatum, value, "BestellDatum"); }
        }

        /// <summary>
        /// Dataum der letzten VCS/Vcs-Lite Daten
        /// </summary>
        [Column("dVcsDatum", TypeName = "datetime")]
        [Description("Dataum der letzten VCS/Vcs-Lite Daten")]
        public virtual DateTime? VcsDatum
        {
            get { return _vcsDatum; }
            set { SetScalar(out _vcsDatum, value, "VcsDatum"); }
        }

        /// <summary>
        /// Land als ISO von den Bestellungen, VCS und VCS-Lite Daten
        /// </summary>
        [Column("cShipFromCountry", TypeName = "nvarchar")]
        [Description("Land als ISO von den Bestellungen, VCS und VCS-Lite Daten")]
        [MaxLength(5)]
        public virtual string ShipFromCountry
        {
            get { return _shipFromCountry; }
            set { SetScalar(out _shipFromCountry, value, "ShipFromCountry"); }
        }

        #endregion Properties

        #region Methods

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                BestelldatumLandEntityBase t = item as BestelldatumLandEntityBase;
                if (t != null && t != null)
                {
                    CopyTo(t);
                }
            }
        }

        protected virtual void CopyTo(BestelldatumLandEntityBase entity)
        {
            entity._id = this._id;
            entity._userId = this._userId;
            entity._bestellDatum = this._bestellDatum;
            entity._vcsDatum = this._vcsDatum;
            entity._shipFromCountry = this._shipFromCountry;
        }

        #endregion Methods

        #region Fields

        protected int _id;
        protected int _userId;
        protected DateTime? _bestellDatum;
        protected DateTime? _vcsDatum;
        protected string _shipFromCountry;

        #endregion Fields

        public static class Constraints
        {
            #region Primary Key Constraints

            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Amazon_tBestelldatumLand = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Amazon_tBestelldatumLand", new string[]{"kBestelldatumLand"});

            #endregion Primary Key Constraints
        }
    }
}
