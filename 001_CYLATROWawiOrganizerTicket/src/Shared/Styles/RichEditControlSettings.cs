/*
 * Defines an attached property that switches the editor's editing setup on and off. Setting it to
 * true on a RichEditControl attaches one spell checker per available dictionary, plus the ribbon
 * behavior. Setting it to false detaches the ribbon behavior and the spell checkers by type.
 */
using System.Windows;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.SpellChecker;
using CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl;
using CYLATRO.Wawi.Style.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Styles
{
	public class RichEditControlSettings
	{
		public static readonly DependencyProperty UseEditModeRibbonLayoutProperty =
			DependencyProperty.RegisterAttached("UseEditModeRibbonLayout", typeof(bool), typeof(RichEditControlSettings), new PropertyMetadata(false, OnUseEditModeRibbonLayoutChanged));

		public static void SetUseEditModeRibbonLayout(DependencyObject element, bool value)
		{
			element.SetValue(UseEditModeRibbonLayoutProperty, value);
		}

		public static bool GetUseEditModeRibbonLayout(DependencyObject element)
		{
			return (bool)element.GetValue(UseEditModeRibbonLayoutProperty);
		}

		private static void OnUseEditModeRibbonLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var richEditControl = d as RichEditControl;
			// Only RichEditControl targets react; on any other element the value is stored but has
			// no effect.
			if (richEditControl is null)
				return;

			// WPF calls this handler only when the value actually changes, so setting true twice
			// does not attach a second set of behaviors.
			if ((bool)e.NewValue)
			{
				new SpellCheckingService()
					.GetSpellCheckingEngines()
					.ForEach(spellCheckingBehavior => richEditControl.AttachBehaviorToControl(spellCheckingBehavior));

				var updateRibbonBehavior = new UpdateRibbonBehavior();
				richEditControl.AttachBehaviorToControl(updateRibbonBehavior);
			}
			else
			{
				richEditControl.DetachBehaviorFromControl(typeof(UpdateRibbonBehavior));
				richEditControl.DetachBehaviorFromControl(typeof(RichEditSpellChecker));
			}
		}
	}
}
