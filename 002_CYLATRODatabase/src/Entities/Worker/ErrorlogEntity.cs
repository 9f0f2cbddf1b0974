/*
 * Declares the concrete error-log entity, which adds no members and inherits all columns and copy
 * logic from its base class.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Worker
{
	public class ErrorlogEntity : ErrorlogEntityBase
	{
	}
}
