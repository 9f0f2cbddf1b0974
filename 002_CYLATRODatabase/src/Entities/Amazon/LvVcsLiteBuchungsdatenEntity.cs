/*
 * Concrete entity for table Amazon.lvVcsLiteBuchungsdaten that adds nothing, taking its four
 * mapped columns and field copying from the base.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Entities.Amazon
{
	public class LvVcsLiteBuchungsdatenEntity : LvVcsLiteBuchungsdatenEntityBase
	{
		public LvVcsLiteBuchungsdatenEntity()
		{
		}
	}
}
