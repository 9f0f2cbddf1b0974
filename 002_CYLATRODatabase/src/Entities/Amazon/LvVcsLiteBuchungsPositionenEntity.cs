/*
 * Concrete entity that adds no members, so all its mapped columns and behavior come from its base
 * class.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Entities.Amazon
{
	public class LvVcsLiteBuchungsPositionenEntity : LvVcsLiteBuchungsPositionenEntityBase
	{
		public LvVcsLiteBuchungsPositionenEntity()
		{
		}
	}
}
