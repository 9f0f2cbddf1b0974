/*
 * Thrown when an entity type has no TableAttribute of its own.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
    public sealed class NoTableAttributeException : Exception
    { }
}
