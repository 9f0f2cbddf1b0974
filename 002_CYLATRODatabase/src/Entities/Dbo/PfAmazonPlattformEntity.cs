/*
 * Wraps the integer platform id in a PlattformKey, building a new key on each read, and any id
 * change also raises change notification for PlattformKey.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    public class PfAmazonPlattformEntity : PfAmazonPlattformEntityBase
    {

		public PlattformKey PlattformKey
		{
			get { return new PlattformKey( PlattformId ); }
			// A null key stores id 0.
			set { Set(kPlattform => PlattformId = kPlattform, PlattformId, value?.kPlattform ?? 0, nameof(PlattformKey)); }
		}

		public override int PlattformId
		{
			get => base.PlattformId;
			set
			{
				if (Set(id => base.PlattformId = id, base.PlattformId, value, nameof(PlattformId)))
				{
					OnPropertyChanged(nameof(PlattformKey));
				}
			}
		}
	}
}
