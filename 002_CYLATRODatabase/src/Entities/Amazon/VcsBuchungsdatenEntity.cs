using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Database.Entities;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Amazon
{
	/// <summary>
	/// Extend here, not in the generated base; CopyTo there copies only the mapped fields.
	/// </summary>
	public class VcsBuchungsdatenEntity: VcsBuchungsdatenEntityBase
    {
		/// <summary>
		/// Creates a new instance of the <see cref="VcsBuchungsdatenEntity"/> class.
		/// </summary>
		public VcsBuchungsdatenEntity()
		{
		}
	}
}
