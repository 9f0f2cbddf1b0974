/*
 * Immutable description of one conditional format: the field and expression it tests, whether the
 * whole row is coloured, and the background brush.
 */
using System.Windows.Media;

namespace CYLATRO.Wawi.ListView.Formatting;

public class FormattingRule
{
   public FormattingRule(string fieldName, string expression, bool applyToRow, Brush brush)
   {
      FieldName = fieldName;
      Expression = expression;
      ApplyToRow = applyToRow;
      Brush = brush;
   }
   
   public string FieldName { get; }
   public string Expression { get; }
   public bool ApplyToRow { get; }
   public Brush Brush { get; }
}
