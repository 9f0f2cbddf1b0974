/*
 * Thrown when a property's ColumnAttribute has a missing or blank name.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
	public class NoColumnNameException : Exception
	{ }
}
