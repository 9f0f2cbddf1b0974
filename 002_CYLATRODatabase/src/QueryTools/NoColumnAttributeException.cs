/*
 * Thrown when no property of an entity type carries ColumnAttribute.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
    public class NoColumnAttributeException : Exception
    { }
}
