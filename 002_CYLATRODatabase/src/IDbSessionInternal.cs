/*
 * Internal contract with a single parameterless Setup method that returns nothing.
 */
namespace CYLATRO.Database
{
    internal interface IDbSessionInternal
    {
        void Setup();
    }
}
