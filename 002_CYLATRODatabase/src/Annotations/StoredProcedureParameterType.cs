/*
 * TableType is the first member, so it is the zero value that
 * default(StoredProcedureParameterType) yields.
 */
namespace CYLATRO.Database.Annotations
{
    public enum StoredProcedureParameterType
    {
        TableType, // default
        Xml,
    }

}
