/*
 * Maps one row of dbo.tShopSprache, which links a shop to one of its languages. The shop id and
 * the language id together form the composite primary key, and neither is generated by the
 * database, so both must be assigned before saving. Each property passes its backing field and
 * name to the inherited Get or Set. CopyTo copies the three fields directly into another instance
 * of this type.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Domain.Base;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Database;
    using CYLATRO.Database.Structure;
    
    /// <summary>
    /// Die Entity zur Tabelle 'Shop-Sprachen'
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tShopSprache", Schema="dbo")]
    [global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public class ShopSpracheEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        
		#region Constructor
		
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ShopSpracheEntityBase"/> Klasse.
        /// </summary>
        public ShopSpracheEntityBase()
		{
		}
		
		#region Constraints
		
		public static class Constraints
		{
			/// <summary>
			/// A composite key over kWebShop and kSprache, so each language can appear at most once
			/// for a given shop.
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tShopSprache = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tShopSprache", new string[]{ "kWebShop", "kSprache"});
        }		
		
		#endregion
	
		#endregion
		#region Properties
		
		protected int _webShopId;
		protected int _spracheId;
		/// <summary>
		/// A nullable tinyint that is meant to hold 0 or 1. It is null when the column has no
		/// value, and ShopSpracheEntity.IstStandard reads null as false.
		/// </summary>
		protected System.Nullable<byte> _standard;
		
		/// <summary>
		/// Primärschlüssel des Shops
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kWebShop", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
		public virtual int WebShopId
		{
			get
			{
				// Reads through the inherited Get with the property name, the same pattern that
				// the other two properties use.
				return Get(_webShopId, "WebShopId");
			}
			set
			{
				Set(ref _webShopId, value, "WebShopId");
			}
		}
		
		/// <summary>
		/// Primärschlüssel der Sprache
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kSprache", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
		public virtual int SpracheId
		{
			get
			{
				return Get(_spracheId, "SpracheId");
			}
			set
			{
				Set(ref _spracheId, value, "SpracheId");
			}
		}
		
		/// <summary>
		/// Shop-Standardsprache (0/1)
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nStandard", TypeName="tinyint")]
		public virtual System.Nullable<byte> Standard
		{
			get
			{
				return Get(_standard, "Standard");
			}
			set
			{
				Set(ref _standard, value, "Standard");
			}
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// If the target is null or not a ShopSpracheEntityBase, nothing is copied and no error is
		/// raised.
		/// </summary>
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
		{
            if (item != null)
			{
				var entity = item as ShopSpracheEntityBase;
			    if (entity != null)
			    {
			        CopyTo(entity);
			    }
            }
		}
		
		/// <summary>
		/// Virtual so that a subclass can add its own state to the copy.
		/// </summary>
		protected virtual void CopyTo(ShopSpracheEntityBase entity)
        {
            // The fields are assigned directly, so the property setters and any overrides of them,
            // such as the ones in ShopSpracheEntity that raise key notifications, do not run on
            // the target.
            entity._webShopId = _webShopId;
            entity._spracheId = _spracheId;
            entity._standard = _standard;
		}
		
		#endregion
    }
}
