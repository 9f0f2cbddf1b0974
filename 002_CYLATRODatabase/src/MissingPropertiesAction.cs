/*
 * Ignore is the first member, so it is the zero default and also the default of
 * IDatabaseResult.QueryLazy's missingPropertiesAction.
 */
namespace CYLATRO.Database
{
    public enum MissingPropertiesAction
    {
        Ignore,
        Create
    }
}
