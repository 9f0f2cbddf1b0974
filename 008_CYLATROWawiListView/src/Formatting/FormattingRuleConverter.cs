/*
 * Turns formatting rules into an XML layout string whose root is an XtraSerializer element for a
 * GridControl. GetFormattingString builds the tree top-down: a null layout version, then a
 * $GridControl property holding a column count of zero and a View property. The View carries fixed
 * tree-list settings plus one format condition per rule, in the order the rules are given. Every
 * node is a "property" element told apart by its name attribute, and no state is kept between
 * calls.
 */
using System.Xml.Linq;

namespace CYLATRO.Wawi.ListView.Formatting;

public static class FormattingRuleConverter
{
   public static string GetFormattingString(params FormattingRule[] formattingRules)
   {
      // Null or empty input yields an empty string rather than a layout with zero conditions.
      if (formattingRules is null || formattingRules.Length == 0)
      {
         return string.Empty;
      }
      
      XElement rootElement = new XElement("XtraSerializer");
      rootElement.Add(new XAttribute("version", "1.0"));
      rootElement.Add(new XAttribute("application", "GridControl"));
      rootElement.Add(CreateLayoutVersionElement());
      rootElement.Add(CreateGridControlElement(formattingRules));
      // XElement.ToString() returns indented XML without an XML declaration.
      return rootElement.ToString();
   }
   
   private static XElement CreateLayoutVersionElement()
   {
      XElement layoutVersionElement = new XElement("property");
      layoutVersionElement.Add(new XAttribute("name", "#LayoutVersion"));
      layoutVersionElement.Add(new XAttribute("isnull", "true"));
      return layoutVersionElement;
   }
   
   static XElement CreateGridControlElement(FormattingRule[] formattingRules)
   {
      XElement gridControlElement = new XElement("property");
      gridControlElement.Add(new XAttribute("name", "$GridControl"));
      gridControlElement.Add(new XAttribute("iskey", "true"));
      gridControlElement.Add(new XAttribute("value", "GridControl"));
      gridControlElement.Add(CreateUseFieldNameForSerializationElement());
      gridControlElement.Add(CreateColumnsElement());
      gridControlElement.Add(CreateViewElement(formattingRules));
      return gridControlElement;
   }
   
   private static XElement CreateUseFieldNameForSerializationElement()
   {
      XElement useFieldNameElement = new XElement("property");
      useFieldNameElement.Add(new XAttribute("name", "UseFieldNameForSerialization"));
      useFieldNameElement.Value = "true";
      return useFieldNameElement;
   }
   
   private static XElement CreateColumnsElement()
   {
      XElement columnsElement = new XElement("property");
      columnsElement.Add(new XAttribute("name", "Columns"));
      columnsElement.Add(new XAttribute("iskey", "true"));
      columnsElement.Add(new XAttribute("value", "0"));
      return columnsElement;
   }
   
   private static XElement CreateViewElement(FormattingRule[] formattingRules)
   {
      XElement viewElement = new XElement("property");
      viewElement.Add(new XAttribute("name", "View"));
      viewElement.Add(new XAttribute("isnull", "true"));
      viewElement.Add(new XAttribute("iskey", "true"));
      // Children are appended in this order, so the serialized View lists its settings in exactly
      // this sequence, with the format conditions between NodeSummary and EditorShowMode.
      viewElement.Add(CreateNameValueElement("ShowVerticalLines", "true"));
      viewElement.Add(CreateNameValueElement("ShowHorizontalLines", "true"));
      viewElement.Add(CreateNameValueElement("AutoWidth", "false"));
      viewElement.Add(CreateNameValueElement("TreeDerivationMode", "Selfreference"));
      viewElement.Add(CreateNameValueElement("AutoExpandAllNodes", "true"));
      // With TreeDerivationMode Selfreference these two names tell the tree view which row fields
      // hold each row's own key and its parent's key.
      viewElement.Add(CreateNameValueElement("KeyFieldName", "Id"));
      viewElement.Add(CreateNameValueElement("ParentFieldName", "ParentId"));
      viewElement.Add(CreateNodeSummaryElement());
      viewElement.Add(CreateFormatConditionsElement(formattingRules));
      viewElement.Add(CreateNameValueElement("EditorShowMode", "MouseUpFocused"));
      viewElement.Add(CreateColumnChooserStateElement());
      viewElement.Add(CreateNameValueElement("ShowColumnHeaders", "true"));
      viewElement.Add(CreateNameValueElement("ActualShowSearchPanel", "false"));
      return viewElement;
   }
   
   /// <summary>
   /// The value becomes element text, so characters such as &lt; or &amp; in an expression are
   /// escaped in the output; a null value makes the Value setter throw, so field names and
   /// expressions must be non-null.
   /// </summary>
   static XElement CreateNameValueElement(string name, string value)
   {
      XElement element = new XElement("property");
      element.Add(new XAttribute("name", name));
      element.Value = value;
      return element;
   }
   
   private static XElement CreateNodeSummaryElement()
   {
      XElement element = new XElement("property");
      element.Add(new XAttribute("name", "NodeSummary"));
      element.Add(new XAttribute("iskey", "true"));
      element.Add(new XAttribute("value", "0"));
      return element;
   }
   
   static XElement CreateFormatConditionsElement(FormattingRule[] formattingRules)
   {
      XElement formatConditionsElement = new XElement("property");
      formatConditionsElement.Add(new XAttribute("name", "FormatConditions"));
      formatConditionsElement.Add(new XAttribute("iskey", "true"));
      // The value attribute records how many Item children follow; with three rules it is 3 and
      // the children are Item1, Item2, Item3.
      formatConditionsElement.Add(new XAttribute("value", formattingRules.Length));
      for (int i = 0; i < formattingRules.Length; i++)
      {
         // Ids are 1-based, so array index i maps to Item{i+1}.
         formatConditionsElement.Add(CreateFormattingRuleElement(formattingRules[i], i+1));
      }
      return formatConditionsElement;
   }
   
   private static XElement CreateFormattingRuleElement(FormattingRule formattingRule, int id)
   {
      XElement element = new XElement("property");
      element.Add(new XAttribute("name", $"Item{id}"));
      element.Add(new XAttribute("isnull", "true"));
      element.Add(new XAttribute("iskey", "true"));
      XElement formatColor = new XElement("property");
      formatColor.Add(new XAttribute("name", "Format"));
      formatColor.Add(new XAttribute("isnull", "true"));
      formatColor.Add(new XAttribute("iskey", "true"));
      // The background text is the brush's ToString(); for a SolidColorBrush that is its colour as
      // #AARRGGBB, e.g. #FFFF0000 for opaque red. Each rule and its Brush must be non-null here.
      formatColor.Add(CreateNameValueElement("Background", formattingRule.Brush.ToString()));
      
      element.Add(formatColor);
      
      element.Add(CreateNameValueElement("FieldName", formattingRule.FieldName));
      element.Add(CreateNameValueElement("Expression", formattingRule.Expression));
      // bool.ToString() gives True or False, lowered here to true or false to match the other
      // boolean values in the layout.
      element.Add(CreateNameValueElement("ApplyToRow", formattingRule.ApplyToRow.ToString().ToLower()));
      element.Add(CreateNameValueElement("TypeName", "FormatCondition"));
      return element;
   }
   
   private static XElement CreateColumnChooserStateElement()
   {
      XElement element = new XElement("property");
      element.Add(new XAttribute("name", "ColumnChooserState"));
      element.Add(new XAttribute("isnull", "true"));
      element.Add(new XAttribute("iskey", "true"));
      return element;
   }
}
