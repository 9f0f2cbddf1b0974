/*
 * Thrown when an entity's TableAttribute has a missing or blank table name.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
	public class NoTableNameException : Exception
	{ }
}
