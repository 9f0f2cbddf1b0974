/*
 * Exposes the IDbTransaction held by the implementing object.
 */
using System.Data;

namespace CYLATRO.Database
{
    public interface IDbHasTransaction
    {
        IDbTransaction Transaction { get; }
    }
}
