namespace CYLATRO.Database.Entities.BenutzerVerwaltung
{
	using CYLATRO.Database;
	using CYLATRO.Database.Annotations;
	using CYLATRO.Database.Structure;
	using CYLATRO.Domain.Base;
	using CYLATRO.Shared;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.CodeDom.Compiler;


	[Table("tBenutzerFirma", Schema = "dbo")]
	[Database(@"eazybusiness")]
	/// <summary>
    /// Entität für BenutzerFirmaEntityBase
    /// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	[Description("In der Tabelle werden die Zuordnungen von Benutzern zu Firma pro Mandant gespeichert.")]
	public class BenutzerFirmaEntityBase : EntityBase
	{
	
	#region protected field members

		/// <summary>Backingfield für BenutzerId</summary>
		protected int _benutzerId;
		/// <summary>Backingfield für FirmaId</summary>
		protected int _firmaId;
		/// <summary>Backingfield für MandantId</summary>
		protected int _mandantId;
		#endregion

	#region Public Properties

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kBenutzer", TypeName="int"), System.ComponentModel.Description("Verweis auf den Primärschlüssel der Tabelle eazybusiness.dbo.tBenutzer."), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int BenutzerId
		{
			get { return Get(_benutzerId); }
			set { Set(ref _benutzerId, value, "BenutzerId"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kFirma", TypeName="int"), System.ComponentModel.Description("Verweis auf den Primärschlüssel der Tabelle dbo.tFirma."), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int FirmaId
		{
			get { return Get(_firmaId); }
			set { Set(ref _firmaId, value, "FirmaId"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kMandant", TypeName="int"), System.ComponentModel.Description("Verweis auf den Primärschlüssel der Tabelle eazybusiness.dbo.tMandant."), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int MandantId
		{
			get { return Get(_mandantId); }
			set { Set(ref _mandantId, value, "MandantId"); }
		}
		#endregion

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="item">Die Instanz von <see cref="BenutzerFirmaEntityBase"/> in die kopiert werden soll</param>
		protected override void CopyTo(EntityBase item)
		{
			if(item != null)
			{
				var entity = item as BenutzerFirmaEntityBase;
				if (entity != null && entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="entity">Die Instanz von <see cref="BenutzerFirmaEntityBase"/> in die kopiert werden soll</param>
		protected virtual void CopyTo(BenutzerFirmaEntityBase entity)
		{
			entity._benutzerId = this._benutzerId;
			entity._firmaId = this._firmaId;
			entity._mandantId = this._mandantId;
		}
		
		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public BenutzerFirmaEntityBase()
		{}

		public static class Constraints 
		{
			public static readonly PrimaryKeyConstraint PK_dbo_tBenutzerFirma = new PrimaryKeyConstraint("PK_dbo_tBenutzerFirma", new string[] {"kBenutzer","kFirma","kMandant"});
		}
	}
}
