/*
 * Makes key objects the storage for this entity's four ids: each overridden id property reads from
 * and writes to its key, so the base id fields go unused by them. A key setter that reports a
 * change marks the matching id property dirty, and CopyTo reassigns the ids so the target receives
 * its own keys.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    #region Usings
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	
    using CYLATRO.Data.Contracts;
    #endregion Usings

	#region Using Aliases
	using AbstractEntity = CYLATRO.Database.Entities.EntityBase;
	using ModifiableBase = CYLATRO.Domain.Base.InterceptableObject;
	using Base = System.Object;
	#endregion Using Aliases

	public class GutschrifteigenschaftEntity : GutschrifteigenschaftEntityBase
	{
		/// <summary>
		/// These four fields hold the id values; a null key means the id is unset.
		/// </summary>
		private CYLATRO.Data.Contracts.Keys.GutschriftEigenschaftKey _gutschriftEigenschaftKey;
		private CYLATRO.Data.Contracts.Keys.VariationWertKey _variationWertKey;
		private CYLATRO.Data.Contracts.Keys.GutschriftPosKey _gutschriftPosKey;
		private CYLATRO.Data.Contracts.Keys.ArtikelKey _artikelKey;

		public CYLATRO.Data.Contracts.Keys.GutschriftEigenschaftKey GutschriftEigenschaftKey
		{
			get => _gutschriftEigenschaftKey;
			set
			{
				if(Set(ref _gutschriftEigenschaftKey, value))
				{
					// The dirty mark goes on Id, the property that reads this key.
					MarkDirty(nameof(Id));
				}
			}
		}
		public CYLATRO.Data.Contracts.Keys.VariationWertKey VariationWertKey
		{
			get => _variationWertKey;
			set
			{
				if(Set(ref _variationWertKey, value))
				{
					MarkDirty(nameof(EigenschaftWertId));
				}
			}
		}
		public CYLATRO.Data.Contracts.Keys.GutschriftPosKey GutschriftPosKey
		{
			get => _gutschriftPosKey;
			set
			{
				if(Set(ref _gutschriftPosKey, value))
				{
					MarkDirty(nameof(GutschriftPosId));
				}
			}
		}
		public CYLATRO.Data.Contracts.Keys.ArtikelKey ArtikelKey
		{
			get => _artikelKey;
			set
			{
				if(Set(ref _artikelKey, value))
				{
					MarkDirty(nameof(ArtikelId));
				}
			}
		}

		public override int Id
		{
			// A null key reads as 0, unlike the nullable ids below, which read null.
			get => GutschriftEigenschaftKey?.kGutschriftEigenschaft ?? default;
			set => GutschriftEigenschaftKey = new(value);
		}

		public override int? EigenschaftWertId
		{
			get => VariationWertKey?.kVariationWert;
			// Null clears the key; 42 becomes a new key holding 42.
			set => VariationWertKey = value is null ? null : new(value.Value);
		}

		public override int? GutschriftPosId
		{
			get => GutschriftPosKey?.kGutschriftPos;
			set => GutschriftPosKey = value is null ? null : new(value.Value);
		}

		public override int? ArtikelId
		{
			get => ArtikelKey?.kArtikel;
			set => ArtikelKey = value is null ? null : new(value.Value);
		}

		#region new entity logic
		#endregion new entity logic

		/// <summary>
		/// Copies the keys too, as the ids are held in them.
		/// </summary>
		protected override void CopyTo(GutschrifteigenschaftEntityBase entity)
		{
			// Base copy does not see the keys, so the ids are set through the setters.
			base.CopyTo(entity);
			entity.Id = Id;
			entity.EigenschaftWertId = EigenschaftWertId;
			entity.GutschriftPosId = GutschriftPosId;
			entity.ArtikelId = ArtikelId;
		}
	}
}
