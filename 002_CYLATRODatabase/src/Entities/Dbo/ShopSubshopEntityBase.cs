/*
 * Maps one row of dbo.tShopSubshop, which assigns a subshop to a shop. The row holds the subshop
 * identifier, a lock flag, an authentication token and a change counter. Each property passes its
 * protected backing field and name to the inherited Get or Set. The primary key kShopSubshop is an
 * identity column, so its value comes from the database on insert. CopyTo duplicates all six
 * fields into another instance, and ShopSubshopEntity extends that copy because it keeps Id and
 * ShopId in key objects.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Database;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;

    /// <summary>
    /// Die Entity zur Tabelle 'Subshop-Zuordnung'
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tShopSubshop", Schema = "dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopSubshopEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Constructor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ShopSubshopEntityBase"/> Klasse.
        /// </summary>
        public ShopSubshopEntityBase()
        {
        }

        #region Constraints

        public static class Constraints
        {
            /// <summary>
            /// The primary key is the single identity column kShopSubshop, which the Id property
            /// maps.
            /// </summary>
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tShopSubshop = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tShopSubshop", new[] { "kShopSubshop" });
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// These fields are protected so that CopyTo can write them on a target instance.
        /// ShopSubshopEntity overrides Id and ShopId and does not read _id or _shopId.
        /// </summary>
        protected int _id;
        protected int _shopId;
        protected string _identifier;
        /// <summary>
        /// Stored as a tinyint, where 1 means locked and 0 means not locked.
        /// ShopSubshopEntity.IstGesperrt treats only the exact value 1 as locked.
        /// </summary>
        protected byte _gesperrt;
        protected string _authToken;
        /// <summary>
        /// A bigint counter for the current change state of the shop or subshop.
        /// </summary>
        protected long _maxLastChanged;

		/// <summary>
		/// Primärschlüssel Subshop
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kShopSubshop", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get
			{
				return Get(_id, "Id");
			}
			set
			{
				Set(ref _id, value, "Id");
			}
		}
		
		/// <summary>
		/// Primärschlüssel Shop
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
		/// Identifier eines Subshops
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(50)]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cIdentifier", TypeName="nvarchar")]
		public virtual string Identifier
		{
			get
			{
				return Get(_identifier, "Identifier");
			}
			set
			{
				Set(ref _identifier, value, "Identifier");
			}
		}
		
		/// <summary>
		/// 1 = Gesperrt, 0 = Nicht gesperrt
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nGesperrt", TypeName="tinyint")]
		public virtual byte Gesperrt
		{
			get
			{
				return Get(_gesperrt, "Gesperrt");
			}
			set
			{
				Set(ref _gesperrt, value, "Gesperrt");
			}
		}
		
		/// <summary>
		/// Der Authentifizierung-Token für den Subshop
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(255)]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cAuthToken", TypeName="nvarchar")]
		public virtual string AuthToken
		{
			// The token passes through Get like any other string, with no masking or special
			// handling in this class.
			get
			{
				return Get(_authToken, "AuthToken");
			}
			set
			{
				Set(ref _authToken, value, "AuthToken");
			}
		}
		
		/// <summary>
		/// Momentaner Änderungsstand des Shops oder Subshops.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nMaxLastChanged", TypeName="bigint")]
		public virtual long MaxLastChanged
		{
			get
			{
				return Get(_maxLastChanged, "MaxLastChanged");
			}
			set
			{
				Set(ref _maxLastChanged, value, "MaxLastChanged");
			}
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// A null target or a target of another entity type is skipped silently.
		/// </summary>
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
		{
            if (item != null)
			{
				var entity = item as ShopSubshopEntityBase;
			    if (entity != null)
			    {
			        CopyTo(entity);
			    }
            }
		}
		
		/// <summary>
		/// Copies the six backing fields directly, without calling the property setters.
		/// ShopSubshopEntity overrides this method and calls it first. It then assigns Id and
		/// ShopId through its properties, because that class keeps those two values in key objects
		/// rather than in _id and _shopId.
		/// </summary>
		protected virtual void CopyTo(ShopSubshopEntityBase entity)
        {
            entity._id = _id;
            entity._shopId = _shopId;
            entity._identifier = _identifier;
            entity._gesperrt = _gesperrt;
            entity._authToken = _authToken;
            entity._maxLastChanged = _maxLastChanged;
		}
		
		#endregion
    }
}
