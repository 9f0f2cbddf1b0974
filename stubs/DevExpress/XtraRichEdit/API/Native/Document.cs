// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.API.Native;

/// <summary>The document of a rich-edit control; the members the program calls.</summary>
public interface Document
{
    DocumentRange Range { get; }
    DocumentRange Selection { get; set; }
    DocumentPosition CaretPosition { get; set; }
    int Length { get; }
    IEnumerable<Section> Sections { get; }

    void BeginUpdate();
    void EndUpdate();
    DocumentPosition CreatePosition(int start);
    DocumentRange CreateRange(int start, int length);
    void Delete(DocumentRange range);
    DocumentRange InsertHtmlText(DocumentPosition position, string htmlText);
    DocumentRange InsertHtmlText(DocumentPosition position, string htmlText, InsertOptions insertOptions);
    DocumentRange AppendHtmlText(string htmlText);
}
