/*
 * Turns formatting rules into an XML string made of nested StringContainer elements, each carrying
 * a Value attribute. GetFormattingString builds the root, then adds a data-source header and a
 * rules block. GetRules wraps read and write entries and the rule set. GetRuleSet places fixed
 * settings around an empty collection and the numbered rules collection. All methods are static
 * and share no state, and each element's children appear in the order of its Add calls.
 */
using System.Xml.Linq;

namespace CYLATRO.Wawi.ListView.FormattingRule;

public static class FormattingRuleConverter
{
    /// <summary>
    /// Null or zero rules give an empty string rather than a root element with no rules.
    /// </summary>
    public static string GetFormattingString(params FormattingRule[] formattingRules)
    {
        if (formattingRules is null || formattingRules.Length == 0)
        {
            return string.Empty;
        }

        var xmlDoc = new XElement("ControllerFormatRules");

        xmlDoc.Add(new XAttribute("SchemaVersion", "2.1"));
        xmlDoc.Add(new XAttribute("Application", "Grid"));

        xmlDoc.Add(GetDataSource());
        xmlDoc.Add(GetRules(formattingRules));

        // XElement.ToString returns the whole tree as indented XML text without an XML
        // declaration.
        return xmlDoc.ToString();
    }

    private static XElement GetDataSource()
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "DevExpress.Xpf.Grid.FormatConditionsController, DevExpress.Xpf.Grid.v21.1, Version=21.1.10.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"));
        element.Add(new XAttribute("TypeName", "http://schemas.devexpress.com/Framework/xpf"));

        return element;
    }

    private static XElement GetRules(FormattingRule[] rules)
    {
        var element = new XElement("StringContainer");
        element.Add(new XAttribute("Value", "DevExpress.Xpf.Grid.FormatConditionRuleBrushSetCollection, DevExpress.Xpf.Grid.v21.1, Version=21.1.10.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Count", "Grid"));
        element.Add(GetReadElement());
        element.Add(GetWriteElement());
        element.Add(GetRuleSet(rules));

        return element;
    }

    private static XElement GetReadElement()
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "Read"));
        element.Value = "http://schemas.devexpress.com/Framework/xpf";

        return element;
    }

    private static XElement GetWriteElement()
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "Write"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Count", "0"));

        return element;
    }

    /// <summary>
    /// Apart from the rules collection, every child is a fixed name/value pair, so output differs
    /// between calls only inside the Rules element.
    /// </summary>
    private static XElement GetRuleSet(FormattingRule[] rules)
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "RuleSet"));
        element.Add(new XAttribute("TypeName", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(GetBrush("Setting1", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(GetBrush("Setting2", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(GetBrush("Setting3", "Value1"));
        element.Add(GetBrush("Setting4", "Value2"));
        element.Add(GetBrush("Setting5", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(GetBrush("Setting6", "Value3"));
        element.Add(GetBrush("Setting7", "Value4"));
        // The empty collection must be added before the rules so that the children keep this order
        // in the output.
        element.Add(GetEmptyCollection());
        element.Add(GetCollection(rules));
        element.Add(GetBrush("Setting8", "Value5"));
        element.Add(GetDefaultElement());
        element.Add(GetBrush("Setting9", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(GetBrush("Setting10", "Value1"));

        return element;
    }

    private static XElement GetEmptyCollection()
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "Collection1"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Count", "0"));

        return element;
    }

    /// <summary>
    /// The rules array is non-null here because GetFormattingString returned early on null.
    /// </summary>
    private static XElement GetCollection(FormattingRule[] rules)
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "Rules"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        // Count equals the number of Rule children added below, so both come from rules.Length.
        element.Add(new XAttribute("Count", rules.Length));

        // Numbering starts at 1, so three rules produce Rule1, Rule2 and Rule3 in array order.
        for (var i = 0; i < rules.Length; i++)
        {
            element.Add(GetRule(rules[i], i + 1));
        }

        return element;
    }

    private static XElement GetRule(FormattingRule rule, int number)
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", $"Rule{number}"));
        element.Add(new XAttribute("TypeName", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));

        var brushElement = new XElement("StringContainer");

        brushElement.Add(new XAttribute("Value", "Brush"));
        brushElement.Add(new XAttribute("TypeName", "http://schemas.devexpress.com/Framework/xpf"));
        brushElement.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));
        // The brush is written as its ToString text, which for a SolidColorBrush is its colour in
        // #AARRGGBB form; a null Brush throws here.
        brushElement.Add(GetBrush("BrushContext", rule.Brush.ToString()));

        element.Add(brushElement);
        element.Add(GetBrush("FieldNameContext", rule.FieldName));
        element.Add(GetBrush("ExpressionContext", rule.Expression));
        // bool.ToString gives "True" or "False", which is lowercased to "true" or "false".
        element.Add(GetBrush("ApplyToRowContext", rule.ApplyToRow.ToString().ToLower()));
        // Every rule gets the same fixed filter value whatever its field or expression.
        element.Add(GetBrush("FilterStringContext", "Default"));

        return element;
    }

    private static XElement GetDefaultElement()
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", "Setting12"));
        element.Add(new XAttribute("TypeName", "http://schemas.devexpress.com/Framework/xpf"));
        element.Add(new XAttribute("Namespace", "http://schemas.devexpress.com/Framework/xpf"));

        return element;
    }

    /// <summary>
    /// Serves as the general key/value writer for settings, not only brushes: the key goes in the
    /// Value attribute and the value becomes text content, which XElement escapes when serialised.
    /// </summary>
    private static XElement GetBrush(string rule, string value)
    {
        var element = new XElement("StringContainer");

        element.Add(new XAttribute("Value", rule));
        element.Value = value;

        return element;
    }
}
