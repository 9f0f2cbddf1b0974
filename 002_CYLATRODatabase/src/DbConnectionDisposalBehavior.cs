/*
 * Three choices for what happens to a connection at disposal: dispose it, close it, or do nothing.
 */
namespace CYLATRO.Database
{
    public enum DbConnectionDisposalBehavior
    {
        Dispose,

        Close,

        Nothing
    }
}
