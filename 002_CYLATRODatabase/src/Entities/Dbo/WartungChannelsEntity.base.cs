using System;
using System.Collections.Generic;
using System.ComponentModel; // for notification support
using System.ComponentModel.DataAnnotations; // for attribute metadata support
using System.ComponentModel.DataAnnotations.Schema; // for descriptive database mappings

using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	[Table("vWartungChannels", Schema = "dbo")]
	public class WartungChannelsEntityBase : EntityBase
	{
		#region Members
		protected string _typ;
		protected int _anzahl;
		protected int _anzahlAktiv;
		#endregion

		[Column("cTyp", TypeName = "varchar")]
		[MaxLength(27)]
		public virtual string Typ
		{
			get {return this.Get(_typ);}
			set {this.Set(ref _typ, value);}
		}

		[Column("nAnzahl", TypeName = "int")]
		public virtual int Anzahl
		{
			get {return this.Get(_anzahl);}
			set {this.Set(ref _anzahl, value);}
		}

		[Column("nAnzahlAktiv", TypeName = "int")]
		public virtual int AnzahlAktiv
		{
			get {return this.Get(_anzahlAktiv);}
			set {this.Set(ref _anzahlAktiv, value);}
		}
		#region Methods

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as WartungChannelsEntityBase;
				if (entity != null && entity is WartungChannelsEntityBase)
					this.CopyTo(entity);
			}
		}

		protected virtual void CopyTo(WartungChannelsEntityBase entity)
		{
			entity._typ = _typ;
			entity._anzahl = _anzahl;
			entity._anzahlAktiv = _anzahlAktiv;
		}
		#endregion
	}
}
