/*
 * Declares a templated WPF control whose look comes from a default style keyed on its own type.
 * Its bindable Mode property is ReadWrite when nothing sets it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

internal sealed class AttachmentsControl : Control
{
    public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
        nameof(Mode),
        typeof(AttachmentsInteractionMode),
        typeof(AttachmentsControl),
        new PropertyMetadata(AttachmentsInteractionMode.ReadWrite));

    /// <summary>
    /// Overriding the default style key makes WPF look up the style for AttachmentsControl rather
    /// than the style for Control.
    /// </summary>
    static AttachmentsControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof(AttachmentsControl), new FrameworkPropertyMetadata(typeof(AttachmentsControl)));

    [Bindable(true)]
    public AttachmentsInteractionMode Mode
    {
        get => (AttachmentsInteractionMode)GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }
}
