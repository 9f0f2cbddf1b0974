/*
 * Gives compliance rows value equality on item id and profile id, the same pair its unique
 * constraint covers, so equal rows collapse in sets and dictionaries.
 */
namespace CYLATRO.Database.Entities.Ebay
{
	using System;

	/// <summary>
	/// Represents the entity <see cref="EbayItemProductComplianceEntity"/>.
	/// </summary>
	public partial class EbayItemProductComplianceEntity : EbayItemProductComplianceEntityBase, IEquatable<EbayItemProductComplianceEntity>
	{
		#region IEquatable<EbayItemProductComplianceEntity> Implementation

		/// <inheritdoc />
		public bool Equals(EbayItemProductComplianceEntity other)
		{
			if (other is null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// Strings compare ordinally with ==, so two null profile ids count as equal.
			return ItemId == other.ItemId && ProfileId == other.ProfileId;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			// Requires the exact runtime type, so a subclass instance never equals a base
			// instance.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((EbayItemProductComplianceEntity)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			unchecked
			{
				// Example: ItemId 2 with a null ProfileId gives 794 ^ 0 = 794. The unchecked block
				// lets large ids wrap instead of throwing.
				return (ItemId * 397) ^ (ProfileId != null ? ProfileId.GetHashCode() : 0);
			}
		}

		#endregion /IEquatable<EbayItemProductComplianceEntity> Implementation
	}
}
