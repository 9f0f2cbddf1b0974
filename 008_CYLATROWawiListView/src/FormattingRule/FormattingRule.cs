/*
 * Holds one conditional-formatting rule that is fixed at construction: the field it targets, a
 * condition expression, whether it colours the whole row, and the brush to paint with.
 */
using System.Windows.Media;

namespace CYLATRO.Wawi.ListView.FormattingRule;

public class FormattingRule
{
    private readonly string _condition;
    private readonly string _fieldName;
    private readonly bool _applyToRow;
    private readonly Brush _brush;

    public FormattingRule(string fieldName, string expression, bool applyToRow, Brush brush)
    {
        _fieldName = fieldName;
        // The constructor's expression argument is stored in _condition and exposed again through
        // Expression.
        _condition = expression;
        _applyToRow = applyToRow;
        _brush = brush;
    }

    public string FieldName => _fieldName;

    public string Expression => _condition;

    public bool ApplyToRow => _applyToRow;

    public Brush Brush => _brush;
}
