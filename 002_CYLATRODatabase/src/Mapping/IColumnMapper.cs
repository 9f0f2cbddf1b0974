/*
 * Initialize takes column names and returns a string array; MapValues fills a target object array
 * from an IDataReader.
 */
using System.Data;

namespace CYLATRO.Database.Mapping
{
    public interface IColumnMapper
    {
        string[] Initialize(string[] columnNames);
        void MapValues(IDataReader reader, object[] target);
    }
}
