// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraSpellChecker;

public class HunspellDictionary
{
    public string DictionaryPath { get; set; }
    public string GrammarPath { get; set; }
}
