/*
 * Declares a lookless WPF control whose appearance comes from the default style keyed to its own
 * type, with a bindable Mode property that defaults to ReadWrite.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

internal sealed class AttachmentsControl : Control
{
    public static readonly DependencyProperty ModeProperty;

    static AttachmentsControl()
    {
        ModeProperty = DependencyProperty.Register(nameof(Mode), typeof(AttachmentsInteractionMode), typeof(AttachmentsControl), new(AttachmentsInteractionMode.ReadWrite));

        // Without this override the control would look up the style for the base Control type
        // instead of its own.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(AttachmentsControl), new FrameworkPropertyMetadata(typeof(AttachmentsControl)));
    }

    [System.ComponentModel.Bindable(true)]
    public AttachmentsInteractionMode Mode
    {
        get { return (AttachmentsInteractionMode)GetValue(ModeProperty);}
        set
        {
            SetValue(ModeProperty, value);
        }
    }
}
