/*
 * Strings for the create, update and delete stored procedure names, plus a schema and a parameter
 * type name.
 */
namespace CYLATRO.Database.Mapping
{
    public interface IStoredProcedureMapping
    {
        string CreateSpName { get; }
        string UpdateSpName { get; }
        string DeleteSpName { get; }
        string Schema { get; }
        string ParameterTypeName { get; }
    }
}
