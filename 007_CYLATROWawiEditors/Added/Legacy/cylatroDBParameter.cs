using CYLATRO.Database;

namespace cylatroDatabase;

/// <summary>
/// A named value bound to a parameter of a list query (the name without "@").
/// </summary>
public class cylatroDBParameter
{
    public cylatroDBParameter(string name, object value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; }

    public object Value { get; }

    internal IDbValue ToDbValue() => DbValue.Create(Name, Value ?? DBNull.Value);
}
