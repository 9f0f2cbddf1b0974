/*
 * Defines a lookless badge control with four bindable dependency properties, the background and
 * foreground brushes, a tooltip and the badge text, and takes its appearance from the default
 * style keyed to its type. All four properties default to null. The class holds only property
 * storage and contains no logic of its own, so whatever assigns these values decides what the
 * badge shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.UserBadgeControl;

public class UserBadgeControl : Control
{
    public static readonly DependencyProperty BadgeBackgroundBrushProperty; 
    public static readonly DependencyProperty BadgeForegroundBrushProperty;
    public static readonly DependencyProperty BadgeTooltipProperty;
    public static readonly DependencyProperty BadgeTextProperty;

    static UserBadgeControl()
    {
        // The brushes default to null rather than a transparent brush, so a template bound to them
        // receives null until a value is set.
        BadgeBackgroundBrushProperty = DependencyProperty.Register(nameof(BadgeBackgroundBrush),
                                                                                 typeof(Brush),
                                                                                 typeof(UserBadgeControl),
                                                                                 new PropertyMetadata(default(Brush)));
        BadgeForegroundBrushProperty = DependencyProperty.Register(nameof(BadgeForegroundBrush),
                                                                                 typeof(Brush),
                                                                                 typeof(UserBadgeControl),
                                                                                 new PropertyMetadata(default(Brush)));
        BadgeTooltipProperty = DependencyProperty.Register(nameof(BadgeTooltip),
                                                                                  typeof(string),
                                                                                  typeof(UserBadgeControl),
                                                                                  new PropertyMetadata(default(string)));
        // The text defaults to null, not an empty string, unlike the read-only text properties of
        // GruppenControl.
        BadgeTextProperty = DependencyProperty.Register(nameof(BadgeText),
                                                                                  typeof(string),
                                                                                  typeof(UserBadgeControl),
                                                                                  new PropertyMetadata(default(string)));

        // Without this override the control would look up the style for the base Control type
        // instead of its own.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(UserBadgeControl), new FrameworkPropertyMetadata(typeof(UserBadgeControl)));
    }
    
    /// <summary>
    /// background for UserControl - to reflect AccessLevel
    /// </summary>
    public Brush BadgeBackgroundBrush
    {
        // The wrapper only forwards to the dependency-property system, so bindings and styles set
        // the value the same way and no validation is applied.
        get => (Brush) GetValue(BadgeBackgroundBrushProperty);
        set => SetValue(BadgeBackgroundBrushProperty, value);
    }

    /// <summary>
    /// foreground for content accessIndicator text on the BadgeBackgroundBrush
    /// </summary>
    public Brush BadgeForegroundBrush
    {
        get => (Brush) GetValue(BadgeForegroundBrushProperty);
        set => SetValue(BadgeForegroundBrushProperty, value);
    }

    /// <summary>
    /// tooltip for badge with detailed information
    /// </summary>
    public string BadgeTooltip
    {
        get => (string) GetValue(BadgeTooltipProperty);
        set => SetValue(BadgeTooltipProperty, value);
    }
    
    /// <summary>
    /// content for badge - to represent the AccessLevel
    /// </summary>
    public string BadgeText
    {
        get => (string) GetValue(BadgeTextProperty);
        set => SetValue(BadgeTextProperty, value);
    }
}
