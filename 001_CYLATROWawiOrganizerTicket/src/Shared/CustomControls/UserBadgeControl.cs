/*
 * A lookless badge control that exposes four bindable values: background and foreground brushes,
 * tooltip and text, for its template to render. The static constructor registers all four with a
 * null default and no change callback. It then points the default style key at this type, so the
 * template comes from a style keyed to UserBadgeControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.CustomControls;

public class UserBadgeControl : Control
{
	public static readonly DependencyProperty BadgeBackgroundBrushProperty;
	public static readonly DependencyProperty BadgeForegroundBrushProperty;
	public static readonly DependencyProperty BadgeTooltipProperty;
	public static readonly DependencyProperty BadgeTextProperty;

	public Brush BadgeBackgroundBrush
	{
		get => (Brush)this.GetValue(BadgeBackgroundBrushProperty);
		set => this.SetValue(BadgeBackgroundBrushProperty, value);
	}

	public Brush BadgeForegroundBrush
	{
		get => (Brush)this.GetValue(BadgeForegroundBrushProperty);
		set => this.SetValue(BadgeForegroundBrushProperty, value);
	}

	public string BadgeTooltip
	{
		get => (string)this.GetValue(BadgeTooltipProperty);
		set => this.SetValue(BadgeTooltipProperty, value);
	}

	public string BadgeText
	{
		get => (string)this.GetValue(BadgeTextProperty);
		set => this.SetValue(BadgeTextProperty, value);
	}

	/// <summary>
	/// The fields are assigned here instead of inline, so they are registered before the style key
	/// override runs.
	/// </summary>
	static UserBadgeControl()
	{
		BadgeBackgroundBrushProperty = DependencyProperty.Register("BadgeBackgroundBrush", typeof(Brush), typeof(UserBadgeControl), new PropertyMetadata((object)null));
		BadgeForegroundBrushProperty = DependencyProperty.Register("BadgeForegroundBrush", typeof(Brush), typeof(UserBadgeControl), new PropertyMetadata((object)null));
		BadgeTooltipProperty = DependencyProperty.Register("BadgeTooltip", typeof(string), typeof(UserBadgeControl), new PropertyMetadata((object)null));
		BadgeTextProperty = DependencyProperty.Register("BadgeText", typeof(string), typeof(UserBadgeControl), new PropertyMetadata((object)null));
		FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UserBadgeControl), new FrameworkPropertyMetadata(typeof(UserBadgeControl)));
	}
}
