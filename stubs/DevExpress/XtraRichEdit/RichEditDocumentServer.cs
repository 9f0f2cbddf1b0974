// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace DevExpress.XtraRichEdit;

/// <summary>
/// Headless document: it takes HTML and gives its plain text (paragraphs and line breaks become
/// "\r\n", entities are decoded, scripts, styles and the head are dropped). Parsing is done by
/// HtmlAgilityPack.
/// </summary>
public class RichEditDocumentServer
{
    private static readonly HashSet<string> BlockElements = new(StringComparer.OrdinalIgnoreCase)
    {
        "p", "div", "li", "tr", "h1", "h2", "h3", "h4", "h5", "h6", "blockquote", "pre", "table", "ul", "ol", "dl", "dt", "dd", "hr"
    };

    private static readonly HashSet<string> SkippedElements = new(StringComparer.OrdinalIgnoreCase) { "head", "script", "style", "title" };

    private string _htmlText = string.Empty;
    private string _text = string.Empty;

    public string HtmlText
    {
        get => _htmlText;
        set
        {
            _htmlText = value ?? string.Empty;
            _text = ToPlainText(_htmlText);
        }
    }

    public string Text => _text;

    private static string ToPlainText(string html)
    {
        var document = new HtmlDocument();
        document.LoadHtml(html);
        var paragraphs = new List<string>();
        var current = new StringBuilder();
        Walk(document.DocumentNode, paragraphs, current);
        EndParagraph(paragraphs, current, false);
        while (paragraphs.Count > 0 && paragraphs[^1].Length == 0)
        {
            paragraphs.RemoveAt(paragraphs.Count - 1);
        }
        return string.Join("\r\n", paragraphs);
    }

    private static void Walk(HtmlNode node, List<string> paragraphs, StringBuilder current)
    {
        foreach (var child in node.ChildNodes)
        {
            switch (child.NodeType)
            {
                case HtmlNodeType.Text:
                    AppendText(current, WebUtility.HtmlDecode(((HtmlTextNode)child).Text));
                    break;
                case HtmlNodeType.Element when SkippedElements.Contains(child.Name):
                    break;
                case HtmlNodeType.Element when child.Name.Equals("br", StringComparison.OrdinalIgnoreCase):
                    EndParagraph(paragraphs, current, true);
                    break;
                case HtmlNodeType.Element when BlockElements.Contains(child.Name):
                    EndParagraph(paragraphs, current, false);
                    Walk(child, paragraphs, current);
                    EndParagraph(paragraphs, current, false);
                    break;
                case HtmlNodeType.Element when child.Name.Equals("td", StringComparison.OrdinalIgnoreCase) || child.Name.Equals("th", StringComparison.OrdinalIgnoreCase):
                    if (current.Length > 0)
                    {
                        current.Append('\t');
                    }
                    Walk(child, paragraphs, current);
                    break;
                default:
                    Walk(child, paragraphs, current);
                    break;
            }
        }
    }

    // Runs of white space collapse to one blank, as a browser shows them.
    private static void AppendText(StringBuilder current, string text)
    {
        foreach (var c in text)
        {
            if (char.IsWhiteSpace(c) && c != '\u00A0')
            {
                if (current.Length > 0 && current[^1] != ' ' && current[^1] != '\t')
                {
                    current.Append(' ');
                }
            }
            else
            {
                current.Append(c == '\u00A0' ? ' ' : c);
            }
        }
    }

    // A block ends its paragraph only when it has text; a line break always starts a new line.
    private static void EndParagraph(List<string> paragraphs, StringBuilder current, bool force)
    {
        var line = current.ToString().Trim(' ');
        if (line.Length > 0 || force)
        {
            paragraphs.Add(line);
        }
        current.Clear();
    }
}
