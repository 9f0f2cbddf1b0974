// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraSpellChecker;

namespace DevExpress.Xpf.SpellChecker;

/// <summary>Spell checking attached to a rich-edit control.</summary>
public class RichEditSpellChecker : Behavior<RichEditControl>
{
    public CultureInfo Culture { get; set; }
    public bool CheckAsYouType { get; set; }
    public bool IgnoreMixedCaseWords { get; set; }
    public bool IgnoreUri { get; set; }
    public SpellingFormType SpellingFormType { get; set; }
    public Collection<HunspellDictionary> Dictionaries { get; } = new Collection<HunspellDictionary>();
}
