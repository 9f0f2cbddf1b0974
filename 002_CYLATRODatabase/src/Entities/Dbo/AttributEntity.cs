namespace CYLATRO.Database.Entities.Dbo
{
	using System;
	using CYLATRO.Data.Contracts.Keys;

	/// <summary>
	/// Represents the entity <see cref="AttributEntity"/>.
	/// </summary>
	public partial class AttributEntity : AttributEntityBase
	{
		#region Properties

		public AttributKey AttributKey
		{
			get => new AttributKey(this.Id);
			// A null key stores 0 as the Id.
			set => Set(x => this.Id = x, this.Id, value?.kAttribut ?? 0);
		}

		/// <inheritdoc />
		public override int Id
		{ 
			get => base.Id;
			set
			{
				// Raises the change for AttributKey only when the Id actually changed, because
				// that key is derived from Id.
				if (Set(id => base.Id = id, base.Id, value))
				{
					OnPropertyChanged(nameof(AttributKey));
				}
			}
		}

		/// <summary>
		/// Wraps the byte value of the IstMehrsprachig (nIstMehrsprachig) property.
		/// </summary>
		public bool IsMultilingual
		{
			// Any nonzero byte reads as true; writing stores 1 or 0.
			get => Convert.ToBoolean(IstMehrsprachig);
			set => Set(isMultilingual => IstMehrsprachig = isMultilingual, IstMehrsprachig, Convert.ToByte(value));
		}

		#endregion /Properties
	}
}
