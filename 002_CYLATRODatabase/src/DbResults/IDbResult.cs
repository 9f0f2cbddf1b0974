/*
 * Exposes a Type and an Add method that returns a bool and hands out a nullable object through an
 * out parameter.
 */
using System;

namespace CYLATRO.Database.DbResults
{
    #nullable enable
    public interface IDbResult
    {
        Type Type { get; }
        bool Add(out object? item);
    }
    #nullable disable
}
