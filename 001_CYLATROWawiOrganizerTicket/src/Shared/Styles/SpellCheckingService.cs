/*
 * Builds one configured spell checker for each spelling dictionary that the dictionaries service
 * reports. Each checker takes its culture from the dictionary, checks while typing with a modeless
 * spelling form, and ignores mixed-case words and URIs. It also loads a Hunspell dictionary whose
 * .dic and .aff files are named after the culture and stored in the dictionary's folder.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DevExpress.Xpf.SpellChecker;
using DevExpress.XtraSpellChecker;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Styles
{
	internal class SpellCheckingService
	{
		private readonly ISpellingDictionariesService _spellingDictionariesService;

		/// <summary>
		/// The parameterless constructor uses the default SpellingDictionariesService, while the
		/// other constructor accepts a different source.
		/// </summary>
		internal SpellCheckingService()
			: this(new SpellingDictionariesService())
		{
		}

		internal SpellCheckingService(ISpellingDictionariesService spellingDictionariesService)
		{
			_spellingDictionariesService = spellingDictionariesService;
		}

		/// <summary>
		/// This is an iterator, so the dictionaries are queried only when enumeration starts, and
		/// each enumeration builds new checker instances.
		/// </summary>
		internal IEnumerable<RichEditSpellChecker> GetSpellCheckingEngines()
		{
			var allAvailableSpellingDictionaries = _spellingDictionariesService.GetAllAvailableSpellingDictionaries();

			foreach (var spellingDictionary in allAvailableSpellingDictionaries)
			{
				// An unknown culture name makes new CultureInfo throw at the point where
				// enumeration reaches that dictionary.
				var spellChecker = new RichEditSpellChecker
				                   {
					                   Culture = new CultureInfo(spellingDictionary.Culture),
					                   CheckAsYouType = true,
					                   IgnoreMixedCaseWords = true,
					                   SpellingFormType = SpellingFormType.Modeless,
					                   IgnoreUri = true,
					                   Dictionaries =
					                   {
						                   new HunspellDictionary
						                   {
							                   // For example, culture "de-DE" in folder D gives the
							                   // files D\de-DE.dic and D\de-DE.aff.
							                   DictionaryPath = Path.Combine(spellingDictionary.SpellingDictionariesPath, spellingDictionary.Culture + ".dic"),
							                   GrammarPath = Path.Combine(spellingDictionary.SpellingDictionariesPath, spellingDictionary.Culture + ".aff")
						                   }
					                   }
				                   };

				yield return spellChecker;
			}
		}
	}
}
