/*
 * Maps one row of the dbo.tShopScx table, which holds a shop's settings for Seller Central (SCX),
 * onto an entity whose properties all follow one pattern. Each getter passes its protected backing
 * field and property name to the inherited Get, and each setter passes the field by reference, the
 * new value and the name to the inherited Set. The nested Constraints class describes the table's
 * primary key and its unique key as static values. CopyTo duplicates the state into another
 * instance by assigning the backing fields directly, without calling any property setter.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data;
    using System.Diagnostics;
    using CYLATRO.Database;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    
    
    /// <summary>
    /// Die Entity zur Tabelle 'Seller Central (SCX) Einstellungen des Shops'
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tShopScx", Schema="dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopScxEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        
		#region Constructor
		
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ShopScxEntityBase"/> Klasse.
        /// </summary>
        public ShopScxEntityBase()
		{
		}
		
		#region Constraints
		
		/// <summary>
		/// Static descriptions of the table's constraints, built once when the class is first used
		/// and never changed, because every field is readonly.
		/// </summary>
		public static class Constraints
		{
			/// <summary>
			/// The primary key is the single column kShopScx, which the Id property maps.
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tShopScx = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tShopScx", new[] { "kShopScx" });
			/// <summary>
			/// Only one row may exist for each combination of cSellerId and kChannel. An insert or
			/// update that repeats an existing SellerId and ChannelId pair conflicts with this
			/// constraint.
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.UniqueConstraint UQ_dbo_tShopScx_cSellerId_kChannel = new global::CYLATRO.Database.Structure.UniqueConstraint("UQ_dbo_tShopScx_cSellerId_kChannel", new[] { "cSellerId", "kChannel" });
		}
		
		#endregion
	
		#endregion
		#region Properties
		
		/// <summary>
		/// The backing fields are protected so that CopyTo can write them on another instance and
		/// derived classes can reach them. They hold the values that the properties below pass to
		/// Get and Set.
		/// </summary>
		protected int _id;
		protected int _shopId;
		protected int _channelId;
		protected string _channel;
		protected string _sellerId;
		/// <summary>
		/// Created is a non-nullable DateTime, so a new instance starts at DateTime.MinValue until
		/// it is set. Updated below is nullable and stays null until a value is assigned.
		/// </summary>
		protected System.DateTime _created;
		protected System.Nullable<System.DateTime> _updated;
		protected string _reason;
		/// <summary>
		/// Nullable because an offer setting may have no shipping method assigned; null then stands
		/// for "no kVersandart".
		/// </summary>
		protected System.Nullable<int> _versandartId;
		/// <summary>
		/// Both deletion intervals are plain ints with no range check here, so a new instance holds
		/// 0 for each until a value is set.
		/// </summary>
		protected int _loeschintervallSchwebendAngebot;
		protected int _loeschintervallBeendetAngebot;
		/// <summary>
		/// Unlike Created and Updated, which map to datetime, this field maps to a datetime2
		/// column.
		/// </summary>
		protected System.Nullable<System.DateTime> _sellerAttributeAktualisierungUtc;
		protected bool _belegSpeichern;
		protected bool _bestandsaktualisierung;
		
		/// <summary>
		/// Primärschlüssel
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kShopScx", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			// Every getter in this class follows this shape: it hands the field value and the
			// property name to the inherited Get instead of returning the field itself.
			get
			{
				return Get(_id, "Id");
			}
			// Every setter hands the field by reference together with the property name to the
			// inherited Set, so all writes through properties go through that one method.
			set
			{
				Set(ref _id, value, "Id");
			}
		}
		
		/// <summary>
		/// Der Shop in dem die Einstellungen enthalten sind.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kShop", TypeName="int")]
		public virtual int ShopId
		{
			get
			{
				return Get(_shopId, "ShopId");
			}
			set
			{
				Set(ref _shopId, value, "ShopId");
			}
		}
		
		/// <summary>
		/// Der Channel in den Angebote eingestellt werden.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kChannel", TypeName="int")]
		public virtual int ChannelId
		{
			get
			{
				return Get(_channelId, "ChannelId");
			}
			set
			{
				Set(ref _channelId, value, "ChannelId");
			}
		}
		
		/// <summary>
		/// Deutscher Bezeichnung des vom Pattern verwendeten Channels.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(15)]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cChannel", TypeName="nvarchar")]
		public virtual string Channel
		{
			get
			{
				return Get(_channel, "Channel");
			}
			set
			{
				Set(ref _channel, value, "Channel");
			}
		}
		
		/// <summary>
		/// Weitere Seller ID(s), falls mehrere Verkäufe über den gleichen Account laufen sollen.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(50)]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cSellerId", TypeName="nvarchar")]
		public virtual string SellerId
		{
			get
			{
				return Get(_sellerId, "SellerId");
			}
			set
			{
				Set(ref _sellerId, value, "SellerId");
			}
		}
		
		/// <summary>
		/// Erstellungsdatum dieser Einstellung
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dCreated", TypeName="datetime")]
		public virtual System.DateTime Created
		{
			get
			{
				return Get(_created, "Created");
			}
			set
			{
				Set(ref _created, value, "Created");
			}
		}
		
		/// <summary>
		/// Letzter Änderungszeitpunkt des Eintrags
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dUpdated", TypeName="datetime")]
		public virtual System.Nullable<System.DateTime> Updated
		{
			get
			{
				return Get(_updated, "Updated");
			}
			set
			{
				Set(ref _updated, value, "Updated");
			}
		}
		
		/// <summary>
		/// Deutsche Bezeichnung Begründung, nchdem diese Einstellungen gesperrt wurden
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(250)]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cReason", TypeName="nvarchar")]
		public virtual string Reason
		{
			get
			{
				return Get(_reason, "Reason");
			}
			set
			{
				Set(ref _reason, value, "Reason");
			}
		}
		
		/// <summary>
		/// Der Versandart-Schlüssel, welcher für Angebote benutzt wird
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kVersandart", TypeName="int")]
		public virtual System.Nullable<int> VersandartId
		{
			get
			{
				return Get(_versandartId, "VersandartId");
			}
			set
			{
				Set(ref _versandartId, value, "VersandartId");
			}
		}
		
		/// <summary>
		/// Intervall in Stunden für Angebote, welche schweben (kein Kunde hat einen Angebotsdurchlauf).
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nLoeschintervallSchwebendAngebot", TypeName="int")]
		public virtual int LoeschintervallSchwebendAngebot
		{
			get
			{
				return Get(_loeschintervallSchwebendAngebot, "LoeschintervallSchwebendAngebot");
			}
			set
			{
				Set(ref _loeschintervallSchwebendAngebot, value, "LoeschintervallSchwebendAngebot");
			}
		}
		
		/// <summary>
		/// Intervall in Stunden für Angebote, welche beendet sind.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nLoeschintervallBeendetAngebot", TypeName="int")]
		public virtual int LoeschintervallBeendetAngebot
		{
			get
			{
				return Get(_loeschintervallBeendetAngebot, "LoeschintervallBeendetAngebot");
			}
			set
			{
				Set(ref _loeschintervallBeendetAngebot, value, "LoeschintervallBeendetAngebot");
			}
		}
		
		/// <summary>
		/// Zeitpunkt, zu dem die Seller-Attribute das letzte mal aktualisiert wurden
		/// </summary>
		[global::System.ComponentModel.Description("Zeitpunkt, zu dem die Seller-Attribute das letzte mal aktualisiert wurden")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dSellerAttributeAktualisierungUtc", TypeName="datetime2")]
		public virtual System.Nullable<System.DateTime> SellerAttributeAktualisierungUtc
		{
			get
			{
				return Get(_sellerAttributeAktualisierungUtc, "SellerAttributeAktualisierungUtc");
			}
			set
			{
				Set(ref _sellerAttributeAktualisierungUtc, value, "SellerAttributeAktualisierungUtc");
			}
		}
		
		/// <summary>
		/// Flag, welches bestimmt ob Belegdokumente zum SCX Seller heruntergeladen und gespeichert werden sollen.
		/// </summary>
		[global::System.ComponentModel.Description("Flag, welches bestimmt ob Belegdokumente zum SCX Seller heruntergeladen und gespeichert werden sollen.")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nBelegSpeichern", TypeName="bit")]
		public virtual bool BelegSpeichern
		{
			get
			{
				return Get(_belegSpeichern, "BelegSpeichern");
			}
			set
			{
				Set(ref _belegSpeichern, value, "BelegSpeichern");
			}
		}
		
		/// <summary>
		/// Sagt aus, ob die Bestandsaktualisierung laufen soll oder nicht
		/// </summary>
		[global::System.ComponentModel.Description("Sagt aus, ob die Bestandsaktualisierung laufen soll oder nicht")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nBestandsaktualisierung", TypeName="bit")]
		public virtual bool Bestandsaktualisierung
		{
			get
			{
				return Get(_bestandsaktualisierung, "Bestandsaktualisierung");
			}
			set
			{
				Set(ref _bestandsaktualisierung, value, "Bestandsaktualisierung");
			}
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Entry point for copying from the base type. If the target is null or not a
		/// ShopScxEntityBase, the method returns without copying anything and without an error.
		/// </summary>
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
		{
            if (item != null)
			{
				// The as cast yields null for an unrelated entity type, and the check below then
				// skips the copy.
				var entity = item as ShopScxEntityBase;
			    if (entity != null)
			    {
			        CopyTo(entity);
			    }
            }
		}
		
		/// <summary>
		/// Copies every one of the fourteen backing fields into the target, which is a shallow
		/// copy. The strings are shared references, which is harmless because strings are
		/// immutable. Because the fields are assigned directly, the Set logic in the property
		/// setters does not run on the target. The method is virtual, so a subclass can add its own
		/// state after calling this one.
		/// </summary>
		protected virtual void CopyTo(ShopScxEntityBase entity)
        {
            entity._id = _id;
            entity._shopId = _shopId;
            entity._channelId = _channelId;
            entity._channel = _channel;
            entity._sellerId = _sellerId;
            entity._created = _created;
            entity._updated = _updated;
            entity._reason = _reason;
            entity._versandartId = _versandartId;
            entity._loeschintervallSchwebendAngebot = _loeschintervallSchwebendAngebot;
            entity._loeschintervallBeendetAngebot = _loeschintervallBeendetAngebot;
            entity._sellerAttributeAktualisierungUtc = _sellerAttributeAktualisierungUtc;
            entity._belegSpeichern = _belegSpeichern;
            entity._bestandsaktualisierung = _bestandsaktualisierung;
		}
		
		#endregion
    }
}
