/*
 * Thrown when an entity's TableAttribute has a missing or blank schema.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
	public class	NoSchemaNameException : Exception
	{ }
}
