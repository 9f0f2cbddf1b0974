/*
 * Supplies the rich editor's language dialog with a custom list of cultures: the static
 * AvailableLanguages is filled first, then Create builds the view model, whose constructor copies
 * that list into Items.
 */
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Mvvm.POCO;
using DevExpress.XtraRichEdit.Forms;
using DevExpress.XtraRichEdit.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl.AvailableLanguages
{
	public class LanguageViewModel : DevExpress.XtraRichEdit.ViewModel.LanguageViewModel
	{
		public LanguageViewModel(LanguageFormController controller)
			: base(controller)
		{
			// The static list is read at construction time, so it must be assigned before Create
			// is called.
			Items = AvailableLanguages;
		}

		public static List<CultureInfo> AvailableLanguages { get; set; }

		public static LanguageViewModel Create(LanguageFormController controller)
		{
			return ViewModelSource.Create(() => new LanguageViewModel(controller));
		}
	}
}
