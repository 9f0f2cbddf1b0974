using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Converter;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
using cylatroTools.Attributes;

#pragma warning disable 108

namespace CYLATRO.Database.Entities.Dbo
{
    [Description("In der Tabelle werden Informationen zu Shops gespeichert.")]
    [System.ComponentModel.DataAnnotations.Schema.Table("tShop", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopEntityBase : EntityBase
    {
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_dbo_tShop = new PrimaryKeyConstraint("PK_dbo_tShop", new[]
            {
                "kShop"
            });
        }

        protected int _id;

        protected string _aPIKey;

        protected string _name;

        protected string _serverWeb;

        protected string _benutzerWeb;

        protected string _passwortWeb;

        protected byte? _httpPut;

        protected byte? _shopAuftragsNr;

        protected byte? _gesperrt;

        protected int? _firmaId;

        protected byte? _angebot;

        protected int? _kategorieId;

        protected byte _typ;

        protected int? _alterShopId;

        protected int? _warenlagerId;

        protected int? _warenlagerRetoureId;

        protected int? _warenlagerRetourePlatzId;

        protected int? _warenlagerPlatzId;

        protected byte? _warenlagerPlatztyp;

        protected byte? _warenlagerRetourePlatztyp;

        protected string _belegDrucker;

        protected bool _aktiv;

        protected string _gutscheinDrucker;

        /// <summary>
        /// Primärschlüssel der Tabelle
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
        [System.ComponentModel.DataAnnotations.Schema.Column("kShop", TypeName = "int")]
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed)]
        public virtual int Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// Der API-Schlüssel der Shops
        /// </summary>
        [Description("Der API-Schlüssel der Shops")]
        [System.ComponentModel.DataAnnotations.Schema.Column("cAPIKey", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(64)]
        public virtual string APIKey
        {
            get { return Get(_aPIKey); }
            set { Set(ref _aPIKey, value); }
        }

        /// <summary>
        /// Name des Shops
        /// </summary>
        [Description("Name des Shops")]
        [DisplayName("Name")]
        [Visible(VisibleAttributeModes.Grid)]
        [System.ComponentModel.DataAnnotations.Schema.Column("cName", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(255)]
        public virtual string Name
        {
            get { return Get(_name); }
            set { Set(ref _name, value); }
        }

        /// <summary>
        /// Webserveradresse des Shop
        /// </summary>
        [Description("Webserveradresse des Shop")]
        [System.ComponentModel.DataAnnotations.Schema.Column("cServerWeb", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(255)]
        public virtual string ServerWeb
        {
            get { return Get(_serverWeb); }
            set { Set(ref _serverWeb, value); }
        }

        /// <summary>
        /// Benutzername für den Shop
        /// </summary>
        [Description("Benutzername für den Shop")]
        [System.ComponentModel.DataAnnotations.Schema.Column("cBenutzerWeb", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(32)]
        public virtual string BenutzerWeb
        {
            get { return Get(_benutzerWeb); }
            set { Set(ref _benutzerWeb, value); }
        }

        /// <summary>
        /// Passwort für den Shop
        /// </summary>
        [Description("Passwort für den Shop")]
        [System.ComponentModel.DataAnnotations.Schema.Column("cPasswortWeb", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(255)]
        [Converter(typeof (ObfuscationConverter))]
        public virtual string PasswortWeb
        {
            get { return Get(_passwortWeb); }
            set { Set(ref _passwortWeb, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description("Keine Beschreibung verfügbar")]
        [System.ComponentModel.DataAnnotations.Schema.Column("nHttpPut", TypeName = "tinyint")]
        public virtual byte? HttpPut
        {
            get { return Get(_httpPut); }
            set { Set(ref _httpPut, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description("Keine Beschreibung verfügbar")]
        [System.ComponentModel.DataAnnotations.Schema.Column("nShopAuftragsNr", TypeName = "tinyint")]
        public virtual byte? ShopAuftragsNr
        {
            get { return Get(_shopAuftragsNr); }
            set { Set(ref _shopAuftragsNr, value); }
        }

        /// <summary>
        /// Gibt an, ob der Shop gesperrt ist
        /// </summary>
        [Description("Gibt an, ob der Shop gesperrt ist")]
        [DisplayName("Ist gesperrt")]
        [Visible(VisibleAttributeModes.Grid)]
        [System.ComponentModel.DataAnnotations.Schema.Column("nGesperrt", TypeName = "tinyint")]
        public virtual byte? Gesperrt
        {
            get { return Get(_gesperrt); }
            set { Set(ref _gesperrt, value); }
        }

        /// <summary>
        /// Verweis auf den Primärschlüssel der Tabelle dbo.tFirma
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tFirma")]
        [System.ComponentModel.DataAnnotations.Schema.Column("kFirma", TypeName = "int")]
        public virtual int? FirmaId
        {
            get { return Get(_firmaId); }
            set { Set(ref _firmaId, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description("Keine Beschreibung verfügbar")]
        [System.ComponentModel.DataAnnotations.Schema.Column("nAngebot", TypeName = "tinyint")]
        public virtual byte? Angebot
        {
            get { return Get(_angebot); }
            set { Set(ref _angebot, value); }
        }

        /// <summary>
        /// Verweis auf den Primärschlüssel der Tabelle dbo.tKategorie
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tKategorie")]
        [System.ComponentModel.DataAnnotations.Schema.Column("kKategorie", TypeName = "int")]
        public virtual int? KategorieId
        {
            get { return Get(_kategorieId); }
            set { Set(ref _kategorieId, value); }
        }

        /// <summary>
        /// Gibt die Art des Abgleichs an. 0 = Abgleich durch CYLATRO-Wawi, 1 = Abgleich durch Connector, 2 = Abgleich durch B2B Netzwerk, 3 = Abgleich durch Unicorn, 4 = Abgleich durch CYLATRO-POS, 5 = Abgleich durch Business Intelligence, 6 = Abgleich durch SCX
        /// </summary>
        [Description("Gibt die Art des Abgleichs an. 0 = Abgleich durch CYLATRO-Wawi, 1 = Abgleich durch Connector, 2 = Abgleich durch B2B Netzwerk, 3 = Abgleich durch Unicorn, 4 = Abgleich durch CYLATRO-POS, 5 = Abgleich durch Business Intelligence, 6 = Abgleich durch SCX")]
        [System.ComponentModel.DataAnnotations.Schema.Column("nTyp", TypeName = "tinyint")]
        public virtual byte Typ
        {
            get { return Get(_typ); }
            set { Set(ref _typ, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description("Keine Beschreibung verfügbar")]
        [System.ComponentModel.DataAnnotations.Schema.Column("kAlterShop", TypeName = "int")]
        public virtual int? AlterShopId
        {
            get { return Get(_alterShopId); }
            set { Set(ref _alterShopId, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("kWarenlager", TypeName = "int")]
        public virtual int? WarenlagerId
        {
            get { return Get(_warenlagerId); }
            set { Set(ref _warenlagerId, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("kWarenlagerRetoure", TypeName = "int")]
        public virtual int? WarenlagerRetoureId
        {
            get { return Get(_warenlagerRetoureId); }
            set { Set(ref _warenlagerRetoureId, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("kWarenlagerRetourePlatz", TypeName = "int")]
        public virtual int? WarenlagerRetourePlatzId
        {
            get { return Get(_warenlagerRetourePlatzId); }
            set { Set(ref _warenlagerRetourePlatzId, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("kWarenlagerPlatz", TypeName = "int")]
        public virtual int? WarenlagerPlatzId
        {
            get { return Get(_warenlagerPlatzId); }
            set { Set(ref _warenlagerPlatzId, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("nWarenlagerPlatztyp", TypeName = "tinyint")]
        public virtual byte? WarenlagerPlatztyp
        {
            get { return Get(_warenlagerPlatztyp); }
            set { Set(ref _warenlagerPlatztyp, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("nWarenlagerRetourePlatztyp", TypeName = "tinyint")]
        public virtual byte? WarenlagerRetourePlatztyp
        {
            get { return Get(_warenlagerRetourePlatztyp); }
            set { Set(ref _warenlagerRetourePlatztyp, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("cBelegDrucker", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(128)]
        public virtual string BelegDrucker
        {
            get { return Get(_belegDrucker); }
            set { Set(ref _belegDrucker, value); }
        }

        /// <summary>
        /// Gibt an, ob der Account aktiv ist.
        /// </summary>
        [Description("Gibt an, ob der Account aktiv ist.")]
        [System.ComponentModel.DataAnnotations.Schema.Column("nAktiv", TypeName = "bit")]
        public virtual bool Aktiv
        {
            get { return Get(_aktiv); }
            set { Set(ref _aktiv, value); }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column("cGutscheinDrucker", TypeName = "nvarchar")]
        [System.ComponentModel.DataAnnotations.MaxLength(128)]
        public virtual string GutscheinDrucker
        {
            get { return Get(_gutscheinDrucker); }
            set { Set(ref _gutscheinDrucker, value); }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (item == null)
            {
                return;
            }

            ShopEntityBase typedItem = item as ShopEntityBase;
            if (typedItem != null)
            {
                CopyTo(typedItem);
            }
        }

        protected virtual void CopyTo(ShopEntityBase entity)
        {
            entity._id = _id;
            entity._aPIKey = _aPIKey;
            entity._name = _name;
            entity._serverWeb = _serverWeb;
            entity._benutzerWeb = _benutzerWeb;
            entity._passwortWeb = _passwortWeb;
            entity._httpPut = _httpPut;
            entity._shopAuftragsNr = _shopAuftragsNr;
            entity._gesperrt = _gesperrt;
            entity._firmaId = _firmaId;
            entity._angebot = _angebot;
            entity._kategorieId = _kategorieId;
            entity._typ = _typ;
            entity._alterShopId = _alterShopId;
            entity._warenlagerId = _warenlagerId;
            entity._warenlagerRetoureId = _warenlagerRetoureId;
            entity._warenlagerRetourePlatzId = _warenlagerRetourePlatzId;
            entity._warenlagerPlatzId = _warenlagerPlatzId;
            entity._warenlagerPlatztyp = _warenlagerPlatztyp;
            entity._warenlagerRetourePlatztyp = _warenlagerRetourePlatztyp;
            entity._belegDrucker = _belegDrucker;
            entity._aktiv = _aktiv;
            entity._gutscheinDrucker = _gutscheinDrucker;
        }
    }
}
