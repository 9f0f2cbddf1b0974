using CYLATRO.Domain.Base;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// Ansicht mit allen PDF-Uploads für VCS-Lite
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode, Description("Ansicht mit allen PDF-Uploads für VCS-Lite")]
    [Table("lvVcsLiteUploadQueue", Schema = "Amazon")]
    public class LvVcsLiteUploadQueueEntityBase : EntityBase
    {
        protected int _vcsLiteUploadQueueId;
        protected int _externerBelegId;
        protected string _belegnummer;
        protected string _orderId;
        protected string _shippingID;
        protected string _transactionId;
        protected int _userId;
        protected int _ausgabeVersuche;
        protected int _uploadVersuche;
        protected byte _status;
        protected global::System.DateTime _erstelltUtc;
        protected global::System.DateTime _belegdatum;
        protected global::System.DateTime? _ausgabeGestartetUtc;
        protected global::System.DateTime? _ausgabeBeendetUtc;
        protected global::System.DateTime? _uploadErfolgtUtc;
        protected string _meldung;
        protected global::System.DateTime? _letzteStatusAenderung;

        /// <summary>
        /// PK für kVcsLiteUploadQueue
        /// </summary>
        [Column("kVcsLiteUploadQueue", TypeName = "int")]
        public virtual int VcsLiteUploadQueueId { get => this.Get(this._vcsLiteUploadQueueId, "VcsLiteUploadQueueId"); set => this.Set(ref this._vcsLiteUploadQueueId, value, "VcsLiteUploadQueueId"); }

        /// <summary>
        /// kExternerBeleg
        /// </summary>
        [Column("kExternerBeleg", TypeName = "int")]
        public virtual int ExternerBelegId { get => this.Get(this._externerBelegId, "ExternerBelegId"); set => this.Set(ref this._externerBelegId, value, "ExternerBelegId"); }

        /// <summary>
        /// Belegnummer (Spalte Nummer) für Begründung in Log-ID
        /// </summary>
        [Column("cBelegnummer", TypeName = "nvarchar"), MaxLength(50)]
        public virtual string Belegnummer { get => this.Get(this._belegnummer, "Belegnummer"); set => this.Set(ref this._belegnummer, value, "Belegnummer"); }

        /// <summary>
        /// OrderId/WP/AO-Referenz/FBA-ID für Logdatei
        /// </summary>
        [Column("cOrderId", TypeName = "nvarchar"), MaxLength(30)]
        public virtual string OrderId { get => this.Get(this._orderId, "OrderId"); set => this.Set(ref this._orderId, value, "OrderId"); }

        /// <summary>
        /// bei Shipping-Service: ShippingID (Shipping-Label-ID) für Begründung in Log-ID
        /// </summary>
        [Column("cShippingID", TypeName = "nvarchar"), MaxLength(50)]
        public virtual string ShippingID { get => this.Get(this._shippingID, "ShippingID"); set => this.Set(ref this._shippingID, value, "ShippingID"); }

        /// <summary>
        /// bei Shipping-Service: cVcsLabel.cTransactionId für Begründung in Log-ID
        /// </summary>
        [Column("cTransactionId", TypeName = "nvarchar"), MaxLength(50)]
        public virtual string TransactionId { get => this.Get(this._transactionId, "TransactionId"); set => this.Set(ref this._transactionId, value, "TransactionId"); }

        /// <summary>
        /// kUser
        /// </summary>
        [Column("kUser", TypeName = "int")]
        public virtual int UserId { get => this.Get(this._userId, "UserId"); set => this.Set(ref this._userId, value, "UserId"); }

        /// <summary>
        /// Angefangene PDF-Erstellungen
        /// </summary>
        [Column("nAusgabeVersuche", TypeName = "int")]
        public virtual int AusgabeVersuche { get => this.Get(this._ausgabeVersuche, "AusgabeVersuche"); set => this.Set(ref this._ausgabeVersuche, value, "AusgabeVersuche"); }

        /// <summary>
        /// Angefangene VCS-Uploads
        /// </summary>
        [Column("nUploadVersuche", TypeName = "int")]
        public virtual int UploadVersuche { get => this.Get(this._uploadVersuche, "UploadVersuche"); set => this.Set(ref this._uploadVersuche, value, "UploadVersuche"); }

        /// <summary>
        /// 0 = angelegt / 1 = wird erstellt / 2 = läuft zu VCS / 3 = erfolgreich zu VCS übertragen / 4 = Fehlgeschlagen
        /// </summary>
        [Column("nStatus", TypeName = "tinyint")]
        public virtual byte Status { get => this.Get(this._status, "Status"); set => this.Set(ref this._status, value, "Status"); }

        /// <summary>
        /// Eintrag erstellt in UTC
        /// </summary>
        [Column("dErstelltUtc", TypeName = "datetime2")]
        public virtual global::System.DateTime ErstelltUtc { get => this.Get(this._erstelltUtc, "ErstelltUtc"); set => this.Set(ref this._erstelltUtc, value, "ErstelltUtc"); }

        /// <summary>
        /// Belegdatum übertragen aus cBeleg.dBelegdatum
        /// </summary>
        [Column("dBelegdatum", TypeName = "datetime2")]
        public virtual global::System.DateTime Belegdatum { get => this.Get(this._belegdatum, "Belegdatum"); set => this.Set(ref this._belegdatum, value, "Belegdatum"); }

        /// <summary>
        /// PDF-Ausgabe gestartet
        /// </summary>
        [Column("dAusgabeGestartetUtc", TypeName = "datetime2")]
        public virtual global::System.DateTime? AusgabeGestartetUtc { get => this.Get(this._ausgabeGestartetUtc, "AusgabeGestartetUtc"); set => this.Set(ref this._ausgabeGestartetUtc, value, "AusgabeGestartetUtc"); }

        /// <summary>
        /// PDF-Ausgabe beendet
        /// </summary>
        [Column("dAusgabeBeendetUtc", TypeName = "datetime2")]
        public virtual global::System.DateTime? AusgabeBeendetUtc { get => this.Get(this._ausgabeBeendetUtc, "AusgabeBeendetUtc"); set => this.Set(ref this._ausgabeBeendetUtc, value, "AusgabeBeendetUtc"); }

        /// <summary>
        /// an VCS erfolgreich übertragen
        /// </summary>
        [Column("dUploadErfolgtUtc", TypeName = "datetime2")]
        public virtual global::System.DateTime? UploadErfolgtUtc { get => this.Get(this._uploadErfolgtUtc, "UploadErfolgtUtc"); set => this.Set(ref this._uploadErfolgtUtc, value, "UploadErfolgtUtc"); }

        /// <summary>
        /// wenn Status=4
        /// </summary>
        [Column("cMeldung", TypeName = "nvarchar"), MaxLength(4000)]
        public virtual string Meldung { get => this.Get(this._meldung, "Meldung"); set => this.Set(ref this._meldung, value, "Meldung"); }

        /// <summary>
        /// letzte Statusänderung
        /// </summary>
        [Column("dLetzteStatusAenderung", TypeName = "datetime2")]
        public virtual global::System.DateTime? LetzteStatusAenderung { get => this.Get(this._letzteStatusAenderung, "LetzteStatusAenderung"); set => this.Set(ref this._letzteStatusAenderung, value, "LetzteStatusAenderung"); }

        /// <summary>
        /// Copies the contents of this object into the given object
        /// </summary>
        /// <param name="item">The target object</param>
        protected override void CopyTo(EntityBase item)
        {
            if (item != null) {
                LvVcsLiteUploadQueueEntityBase typedItem = item as LvVcsLiteUploadQueueEntityBase;
                if (typedItem != null) {
                    this.CopyTo(typedItem);
                }
            }
        }

        /// <summary>
        /// Copies the contents of this object into the given object
        /// </summary>
        /// <param name="entity">The target object</param>
        protected virtual void CopyTo(LvVcsLiteUploadQueueEntityBase entity)
        {
            entity._vcsLiteUploadQueueId = (this._vcsLiteUploadQueueId);
            entity._externerBelegId = (this._externerBelegId);
            entity._belegnummer = (this._belegnummer);
            entity._orderId = (this._orderId);
            entity._shippingID = (this._shippingID);
            entity._transactionId = (this._transactionId);
            entity._userId = (this._userId);
            entity._ausgabeVersuche = (this._ausgabeVersuche);
            entity._uploadVersuche = (this._uploadVersuche);
            entity._status = (this._status);
            entity._erstelltUtc = (this._erstelltUtc);
            entity._belegdatum = (this._belegdatum);
            entity._ausgabeGestartetUtc = (this._ausgabeGestartetUtc);
            entity._ausgabeBeendetUtc = (this._ausgabeBeendetUtc);
            entity._uploadErfolgtUtc = (this._uploadErfolgtUtc);
            entity._meldung = (this._meldung);
            entity._letzteStatusAenderung = (this._letzteStatusAenderung);
        }
    }
}
