/*
 * Shows a collection of checkable groups and derives three read-only summary values from it: the
 * first group's display text, its colour as a frozen brush, and a tooltip listing the other groups
 * one per line. When ItemsSource is replaced, the change callback moves the CollectionChanged
 * subscription from the old collection to the new one. Both a replacement and any change to the
 * current collection's contents recompute the summary through UpdateFirstItem. View chooses
 * between the Extended and Mini presentations and defaults to Extended.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenControl;

using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

public class GruppenControl : Control
{
    public static readonly DependencyProperty ItemsSourceProperty;
    public static readonly DependencyProperty ViewProperty;
    /// <summary>
    /// Each read-only property has a key (the ...Property field), which SetValue needs to write it,
    /// and a public identifier (the ...PropertyReadOnly field), which is used for reading and
    /// binding; only code holding the key can change the value.
    /// </summary>
    public static readonly DependencyPropertyKey FirstItemTextProperty;
    public static readonly DependencyProperty FirstItemTextPropertyReadOnly;
    public static readonly DependencyPropertyKey FirstItemBackgroundProperty;
    public static readonly DependencyProperty FirstItemBackgroundPropertyReadOnly;
    public static readonly DependencyPropertyKey FirstItemTooltipProperty;
    public static readonly DependencyProperty FirstItemTooltipPropertyReadOnly;

    static GruppenControl()
    {
        // The default is a single collection instance shared by every control that never sets
        // ItemsSource. A default value is not a change, so OnItemsSourceChanged never runs for it,
        // that collection is never subscribed, and the summary values stay at their defaults.
        ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource),
                                                                typeof(ObservableCollection<CheckableGruppeViewModel>),
                                                                typeof(GruppenControl),
                                                                new PropertyMetadata(new ObservableCollection<CheckableGruppeViewModel>(), OnItemsSourceChanged));

        ViewProperty = DependencyProperty.Register(nameof(View),
                                                                   typeof(GruppenControlViewType),
                                                                   typeof(GruppenControl),
                                                                   new PropertyMetadata(GruppenControlViewType.Extended));

        FirstItemTextProperty = DependencyProperty.RegisterReadOnly(nameof(FirstItemText),
                                                                 typeof(string),
                                                                 typeof(GruppenControl),
                                                                 new PropertyMetadata(string.Empty));

        FirstItemTextPropertyReadOnly = FirstItemTextProperty.DependencyProperty;

        FirstItemBackgroundProperty = DependencyProperty.RegisterReadOnly(nameof(FirstItemBackground),
                                                                          typeof(Brush),
                                                                          typeof(GruppenControl),
                                                                          new PropertyMetadata(Brushes.Transparent));
        
        FirstItemBackgroundPropertyReadOnly = FirstItemBackgroundProperty.DependencyProperty;

        FirstItemTooltipProperty = DependencyProperty.RegisterReadOnly(nameof(FirstItemTooltip),
                                                                                      typeof(string),
                                                                                      typeof(GruppenControl),
                                                                                      new PropertyMetadata(string.Empty));

        FirstItemTooltipPropertyReadOnly = FirstItemTooltipProperty.DependencyProperty;

        // This points the control at the default style keyed to its own type, which supplies its
        // template.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GruppenControl), new FrameworkPropertyMetadata(typeof(GruppenControl)));
    }

    public ObservableCollection<CheckableGruppeViewModel> ItemsSource
    {
        get => (ObservableCollection<CheckableGruppeViewModel>) GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// This runs only when the ItemsSource value itself is replaced. Unsubscribing the old
    /// collection stops it from updating this control and from keeping the control alive through
    /// the handler reference.
    /// </summary>
    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (GruppenControl) d;
        if (e.OldValue is ObservableCollection<CheckableGruppeViewModel> oldItems)
            oldItems.CollectionChanged -= control.OnItemsCollectionChanged;
        if (e.NewValue is ObservableCollection<CheckableGruppeViewModel> newItems)
            newItems.CollectionChanged += control.OnItemsCollectionChanged;
        // A null new value becomes null here, and UpdateFirstItem then resets the summary to its
        // defaults.
        control.UpdateFirstItem(e.NewValue as ObservableCollection<CheckableGruppeViewModel>);
    }

    /// <summary>
    /// This reads ItemsSource rather than the sender, so it summarises whichever collection is
    /// currently assigned.
    /// </summary>
    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateFirstItem(ItemsSource);

    private void UpdateFirstItem(ObservableCollection<CheckableGruppeViewModel> value)
    {
            if (value is not null && value.Any())
            {
                SetValue(FirstItemTextProperty, value.First().DisplayText);
                // BrushConverter parses the colour string and throws on text it cannot parse. If
                // the result is not a SolidColorBrush, the previous background is left in place.
                var backgroundColor = new BrushConverter().ConvertFromString(value.First()
                                                                                       .ColorHex.ColorString) as
                        SolidColorBrush;
                if (backgroundColor is not null)
                {
                    // Freezing makes the brush immutable, so it can be shared across threads and
                    // needs no change tracking.
                    backgroundColor.Freeze();
                    SetValue(FirstItemBackgroundProperty, backgroundColor);
                }

                // Except removes every item equal to the first group and also collapses
                // duplicates. For groups A, B and C the tooltip is B and C on separate lines; a
                // single group gives an empty tooltip.
                SetValue(FirstItemTooltipProperty,
                         string.Join(Environment.NewLine,
                                     value.Except(value.First().Yield()).Select(x => x.DisplayText)));
            }
            else
            {
                // A null or empty collection resets all three values to their registered defaults.
                SetValue(FirstItemTextProperty, string.Empty);
                SetValue(FirstItemBackgroundProperty, Brushes.Transparent);
                SetValue(FirstItemTooltipProperty, string.Empty);
            }
    }

    public string FirstItemTooltip
    {
        get => (string) GetValue(FirstItemTooltipPropertyReadOnly);
        // The protected setters write through the key, so derived controls may also set these
        // values.
        protected set => SetValue(FirstItemTooltipProperty, value);
    }

    public string FirstItemText
    {
        get => (string) GetValue(FirstItemTextPropertyReadOnly);
        protected set => SetValue(FirstItemTextProperty, value);
    }

    public Brush FirstItemBackground
    {
        get => (Brush) GetValue(FirstItemBackgroundPropertyReadOnly);
        protected set => SetValue(FirstItemBackgroundProperty, value);
    }

    public GruppenControlViewType View
    {
        get => (GruppenControlViewType) GetValue(ViewProperty);
        set => SetValue(ViewProperty, value);
    }
}

/// <summary>
/// Used by the View property, whose registered default is Extended.
/// </summary>
public enum GruppenControlViewType
{
    /// <summary>
    /// show items with their displayText, colorBadge and a checkbox (truncates texts in narrow viewport)
    /// </summary>
    Extended,
    
    /// <summary>
    /// show all items in a combobox (displayText only)
    /// </summary>
    Mini
}
