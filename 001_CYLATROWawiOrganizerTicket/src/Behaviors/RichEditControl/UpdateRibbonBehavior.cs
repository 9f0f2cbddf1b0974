/*
 * Trims the rich editor's ribbon and installs the custom language dialog while the behavior is
 * attached. On first hook-up it queues one remove action for each listed ribbon page, group and
 * item. On subscribing it wraps the control's command factory so that ShowLanguageForm opens the
 * local dialog; on unsubscribing it puts the saved factory back. Because the saved factory lives
 * in a single field, subscribe and unsubscribe calls have to alternate.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit.Services;
using CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl.AvailableLanguages;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl
{
	using RichEditControl = DevExpress.Xpf.RichEdit.RichEditControl;

	public sealed class UpdateRibbonBehavior : BehaviorBase<RichEditControl>
	{
		/// <summary>
		/// Holds the factory that was in place before wrapping, so unsubscribing returns the
		/// control to its own commands.
		/// </summary>
		private IRichEditCommandFactoryService _previousCommandFactoryService;

		/// <summary>
		/// Names of the ribbon pages, groups and items hidden from the editor, covering file
		/// handling, printing, page layout, references, mail merge, review and a few formatting and
		/// insert options.
		/// </summary>
		private static readonly List<string> ElementNamesForRemoval = new List<string>
		                                                              {
			                                                              "RibbonPage_View",
			                                                              "RibbonPage_References",
			                                                              "RibbonPage_MailMerge",
			                                                              "RibbonPage_PageLayout",
			                                                              "RibbonGroup_Review_Protect",
			                                                              "RibbonGroup_Review_Comment",
			                                                              "RibbonGroup_Review_Tracking",
			                                                              "RibbonGroup_Insert_Pages",
			                                                              "RibbonGroup_Insert_Text",
			                                                              "RibbonGroup_Insert_HeaderFooter",
			                                                              "RibbonGroup_Home_Styles",
			                                                              "RibbonGroup_File_Info",
			                                                              "RibbonItem_Insert_Links_Bookmark",
			                                                              "RibbonItem_File_Common_New",
			                                                              "RibbonItem_File_Common_Save",
			                                                              "RibbonItem_File_Common_Open",
			                                                              "RibbonItem_File_Common_SaveAs",
			                                                              "RibbonItem_File_Common_QuickPrint",
			                                                              "RibbonItem_File_Common_Print",
			                                                              "RibbonItem_File_Common_PrintPreview",
			                                                              "RibbonItem_Home_Font_FontDoubleUnderline",
			                                                              "RibbonItem_Home_Font_FontDoubleStrikeout"
		                                                              };

		protected override void SubscribeForEvents(RichEditControl control)
		{
			UpdateLanguagesDialog(control);
			base.SubscribeForEvents(control);
		}

		private void UpdateLanguagesDialog(RichEditControl control)
		{
			// The template is applied before the factory is read and replaced.
			control.ApplyTemplate();
			var commandFactoryService = control.GetService<IRichEditCommandFactoryService>();
			// Both lookups return the same service: the first is wrapped and the second is kept
			// for restoring. A second subscribe without an unsubscribe in between would save the
			// wrapper here and wrap it again.
			_previousCommandFactoryService = control.GetService<IRichEditCommandFactoryService>();
			control.ReplaceService<IRichEditCommandFactoryService>(new RichEditCommandFactoryService(control, commandFactoryService));
		}

		protected override void UnsubscribeFromEvents(RichEditControl control)
		{
			// Restores the factory saved at subscribe time, which removes the language dialog
			// override.
			control.ReplaceService<IRichEditCommandFactoryService>(_previousCommandFactoryService);
			base.UnsubscribeFromEvents(control);
		}

		protected override void OnFirstHookUp(RichEditControl target)
		{
			// Ribbon trimming is done in the first hook-up rather than on each subscription.
			RemoveOptions(target);
			base.OnFirstHookUp(target);
		}

		private void RemoveOptions(RichEditControl target)
		{
			// Each name adds one RemoveAction to the control's RibbonActions, aimed at the ribbon
			// element with that name.
			foreach (var elementName in ElementNamesForRemoval)
				target.RibbonActions.Add(new DevExpress.Xpf.Bars.RemoveAction { ElementName = elementName });
		}
	}
}
