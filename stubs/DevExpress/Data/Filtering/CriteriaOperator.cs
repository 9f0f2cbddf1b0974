// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Data.Filtering;

/// <summary>A filter criterion; kept as its text.</summary>
public abstract class CriteriaOperator
{
    public static CriteriaOperator Parse(string criteria, params object[] parameters) => new ParsedCriteriaOperator(criteria);

    private sealed class ParsedCriteriaOperator(string text) : CriteriaOperator
    {
        public override string ToString() => text;
    }
}
