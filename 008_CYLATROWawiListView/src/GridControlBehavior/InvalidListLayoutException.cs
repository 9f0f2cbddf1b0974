/*
 * A sealed exception that only passes its error message to the base Exception.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class InvalidListLayoutException : Exception
{
    public InvalidListLayoutException(string error)
        : base(error)
    {
    }
}
