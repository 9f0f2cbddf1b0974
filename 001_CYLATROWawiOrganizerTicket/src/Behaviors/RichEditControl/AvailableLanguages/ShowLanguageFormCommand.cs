/*
 * Replaces the rich editor's language dialog. When executed, the command collects the cultures of
 * the spell-checker behaviors attached to the control and hands them to the view model through its
 * static list. It then shows the dialog modally, owned by the editor's window and using its theme.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.RichEdit.Localization;
using DevExpress.Xpf.SpellChecker;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Forms;
using DevExpress.XtraRichEdit.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl.AvailableLanguages
{
	using RichEditControl = DevExpress.Xpf.RichEdit.RichEditControl;

	public class ShowLanguageFormCommand : DevExpress.XtraRichEdit.Commands.ShowLanguageFormCommand
	{
		public ShowLanguageFormCommand(IRichEditControl control)
			: base(control)
		{
		}

		protected override void ExecuteCore()
		{
			LanguageFormController languageFormController = new LanguageFormController(Control, DocumentModel);

			LanguageView languageView = new LanguageView();

			// This must run before Create, because the view model constructor reads this static
			// list; only cultures that have a spell checker attached are offered.
			LanguageViewModel.AvailableLanguages = GetAvailableLanguages();
			languageView.DataContext = LanguageViewModel.Create(languageFormController);

			languageView.Title = XpfRichEditLocalizer.GetString(RichEditControlStringId.FormLanguageTitle);

			ShowDXDialogWindow(languageView);
		}

		internal virtual bool? ShowDXDialogWindow(DXDialogWindow window)
		{
			var editControl = Control as RichEditControl;

			// The window that hosts the editor becomes the dialog's owner.
			window.Owner = System.Windows.Window.GetWindow(editControl);
			window.InheritTheme(editControl);

			return window.ShowDialog();
		}

		private List<CultureInfo> GetAvailableLanguages()
		{
			// The cast requires the control to be a WPF DependencyObject. The list gets one entry
			// per attached spell checker, so two checkers with the same culture give a duplicate
			// entry.
			return Interaction.GetBehaviors((System.Windows.DependencyObject)Control)
			                  .OfType<RichEditSpellChecker>()
			                  .Select(x => x.Culture)
			                  .ToList();
		}
	}
}
