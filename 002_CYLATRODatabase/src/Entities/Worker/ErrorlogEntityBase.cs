using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;
using System.Collections.Generic;
	
namespace CYLATRO.Database.Entities.Worker
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[Database("eazybusiness")]
	[Table("tErrorlog", Schema="Worker")]
	[Description("Beinhaltet die Fehlermeldungen wenn ein Abgleich nicht erfolgreich durchgelaufen ist.")]
	[System.Diagnostics.DebuggerNonUserCode()]
	public class ErrorlogEntityBase : EntityBase
	{
		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Worker_tErrorLog = new PrimaryKeyConstraint("PK_Worker_tErrorLog", new [] { 
						"kMandant", 
						"nAbgleichstyp", 
						"kZiel"});
		}
		
		protected int _mandantId;
		
		protected byte _abgleichstyp;
		
		protected int _zielId;
		
		protected DateTime _zeitstempelUtc;
		
		protected string _meldung;
		
		[Key]
		[Column("kMandant", TypeName="int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Description("Id des Mandanten bzw. -1 wenn Mandantenweit.")]
		public virtual int MandantId {
			get {
				return Get<int>(this._mandantId);
			}
			set {
				Set<int>(ref this._mandantId, value);
			}
		}
		
		[Key]
		[Column("nAbgleichstyp", TypeName="tinyint")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Description("Gibt den Abgleichstypen an: 0=Shop, 1=Amazon, 2=Ebay, 3=Waehrungskurse, 4=Zahlungsabgleich, 5=Workflows, 6=PosServer, 7=XmlImporter, 8=CYLATROTrackAndTrace, 9=BiAbgleich, 10=CylatroFfn, 11=Scx, 12=Connector, 13=Nutzungsdaten, 14=Repricer.")]
		public virtual byte Abgleichstyp {
			get {
				return Get<byte>(this._abgleichstyp);
			}
			set {
				Set<byte>(ref this._abgleichstyp, value);
			}
		}
		
		[Key]
		[Column("kZiel", TypeName="int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Description("Für die Abgleichstypen Shop, SCX und Connector=dbo.tShop.kShop, für Repricer=dbo.pf_user.kUser und sonst -1.")]
		public virtual int ZielId {
			get {
				return Get<int>(this._zielId);
			}
			set {
				Set<int>(ref this._zielId, value);
			}
		}
		
		[Column("dZeitstempelUtc", TypeName="datetime")]
		[Description("Zeitpunkt des Fehlers in UTC.")]
		public virtual DateTime ZeitstempelUtc {
			get {
				return Get<DateTime>(this._zeitstempelUtc);
			}
			set {
				Set<DateTime>(ref this._zeitstempelUtc, value);
			}
		}
		
		[Column("cMeldung", TypeName="nvarchar")]
		[MaxLength(4000)]
		[Description("Inhalt der Fehlermeldung.")]
		public virtual string Meldung {
			get {
				return Get<string>(this._meldung);
			}
			set {
				Set<string>(ref this._meldung, value);
			}
		}
		
		protected override void CopyTo(Entities.EntityBase item)
		{
			if ((item != null))
			{
				Entities.Worker.ErrorlogEntityBase entity = (item as Entities.Worker.ErrorlogEntityBase);
				if ((entity != null))
				{
					this.CopyTo(entity);
				}
			}
		}
		
		protected virtual void CopyTo(Entities.Worker.ErrorlogEntityBase entity)
		{
			entity._mandantId = this._mandantId;
			entity._abgleichstyp = this._abgleichstyp;
			entity._zielId = this._zielId;
			entity._zeitstempelUtc = this._zeitstempelUtc;
			entity._meldung = this._meldung;
		}
	}
}
