using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Database.Entities;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Amazon
{
	/// <summary>
	/// Added members are not copied by the generated CopyTo; override it here to include them.
	/// </summary>
	public class VcsBuchungsPositionenEntity: VcsBuchungsPositionenEntityBase
    {
		/// <summary>
		/// Creates a new instance of the <see cref="VcsBuchungsPositionenEntity"/> class.
		/// </summary>
		public VcsBuchungsPositionenEntity()
		{
		}
	}
}
