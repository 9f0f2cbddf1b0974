/*
 * Maps one row of dbo.tShopWaehrung, which links a shop to one of its currencies. The shop id and
 * the currency id form the composite primary key, and neither is generated by the database, so the
 * caller must set both. Each property passes its backing field and name to the inherited Get or
 * Set. CopyTo copies the three fields directly into another instance of this type, bypassing the
 * setters.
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
    /// Die Entity zur Tabelle 'Shop-Währungen'
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tShopWaehrung", Schema="dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopWaehrungEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        
		#region Constructor
		
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ShopWaehrungEntityBase"/> Klasse.
        /// </summary>
        public ShopWaehrungEntityBase()
		{
		}
		
		#region Constraints
		
		public static class Constraints
		{
			/// <summary>
			/// A composite key over kWebShop and kWaehrung, so each currency can be linked at most
			/// once to a given shop.
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tShopWaehrung = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tShopWaehrung", new string[]{ "kWebShop", "kWaehrung"});
        }		
		
		#endregion
	
		#endregion
		#region Properties
		
		protected int _webShopId;
		protected int _waehrungId;
		/// <summary>
		/// A nullable tinyint that is meant to hold 0 or 1. ShopWaehrungEntity.IstStandard reads
		/// null as false.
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
				return Get(_webShopId, "WebShopId");
			}
			set
			{
				Set(ref _webShopId, value, "WebShopId");
			}
		}
		
		/// <summary>
		/// Primärschlüssel der Währung
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kWaehrung", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
		public virtual int WaehrungId
		{
			get
			{
				// Reads through the inherited Get with the property name, the same pattern that
				// WebShopId and Standard use.
				return Get(_waehrungId, "WaehrungId");
			}
			set
			{
				Set(ref _waehrungId, value, "WaehrungId");
			}
		}
		
		/// <summary>
		/// Shop-Standardwährung (0/1)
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
		/// If the target is null or is not a ShopWaehrungEntityBase, the method returns without
		/// copying anything.
		/// </summary>
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
		{
            if (item != null)
			{
				var entity = item as ShopWaehrungEntityBase;
			    if (entity != null)
			    {
			        CopyTo(entity);
			    }
            }
		}
		
		/// <summary>
		/// Virtual so that a subclass can extend the copy with its own state.
		/// </summary>
		protected virtual void CopyTo(ShopWaehrungEntityBase entity)
        {
            // The fields are assigned directly, so the setter overrides in ShopWaehrungEntity,
            // which raise the key notifications, do not run on the target.
            entity._webShopId = _webShopId;
            entity._waehrungId = _waehrungId;
            entity._standard = _standard;
		}
		
		#endregion
    }
}
