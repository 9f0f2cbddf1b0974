// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Data.Filtering;

public class BinaryOperator : CriteriaOperator
{
    public BinaryOperator(string propertyName, object value)
    {
        PropertyName = propertyName;
        Value = value;
    }

    public string PropertyName { get; }
    public object Value { get; }

    public override string ToString() => $"[{PropertyName}] = '{Value}'";
}
