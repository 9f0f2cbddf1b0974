/*
 * Shows a collection of label rows in compact form: the first row's text and brush, plus a tooltip
 * that lists the other rows, one per line. ItemsSource changes are followed in two ways. Assigning
 * a new collection moves a weak collection-changed subscription to it, and any change inside the
 * current collection recomputes the summary. The three summary values are read-only dependency
 * properties. This class writes them through their keys, and bindings read them through the
 * matching ReadOnly fields. View only stores a view type, which defaults to Extended.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelsControl
{
    public class LabelsControl : Control
    {
        static LabelsControl()
        {
            // Points the control at a default style keyed on its own type. Without it, the control
            // would use Control's style and have no template of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelsControl), new FrameworkPropertyMetadata(typeof(LabelsControl)));
        }

        /// <summary>
        /// Assigning ItemsSource runs OnItemsSourceChanged, which moves the collection-change
        /// subscription to the new collection.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource),
            typeof(ObservableCollection<HierarchicalLabelViewModel>),
            typeof(LabelsControl),
            new PropertyMetadata(new ObservableCollection<HierarchicalLabelViewModel>(), OnItemsSourceChanged));

        /// <summary>
        /// The weak-event manager does not let the collection keep the control alive. The type
        /// checks skip a null old or new value, and a null new value gives the empty summary.
        /// </summary>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (LabelsControl)d;
            if (e.OldValue is ObservableCollection<HierarchicalLabelViewModel> oldValue)
                CollectionChangedEventManager.RemoveHandler(oldValue, control.OnItemsSourceCollectionChanged);
            if (e.NewValue is ObservableCollection<HierarchicalLabelViewModel> newValue)
                CollectionChangedEventManager.AddHandler(newValue, control.OnItemsSourceCollectionChanged);
            control.UpdateSummary();
        }

        /// <summary>
        /// Every kind of change (add, remove, move or reset) rebuilds the whole summary.
        /// </summary>
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateSummary();

        public ObservableCollection<HierarchicalLabelViewModel> ItemsSource
        {
            get => (ObservableCollection<HierarchicalLabelViewModel>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        private void UpdateSummary()
        {
            var value = ItemsSource;
            {
                // The summary properties are recomputed whenever ItemsSource or its contents change.

                // A null value is shown like an empty collection.
                if (value != null && value.Any())
                {
                    SetValue(FirstItemTextProperty, value.First().DisplayText);
                    SetValue(FirstItemBackgroundProperty, value.First().ColorAsBrush);
                    // Except drops the first row and returns distinct rows. For example, rows A,
                    // B, C give the text "A" and the tooltip "B" and "C" on separate lines, and a
                    // single row gives an empty tooltip.
                    SetValue(FirstItemTooltipProperty, string.Join(Environment.NewLine, value.Except(value.First().Yield()).Select(x=>x.DisplayText)));
                }
                else
                {
                    // These values match the registered defaults, so an emptied collection looks
                    // like an unset one.
                    SetValue(FirstItemTextProperty, string.Empty);
                    SetValue(FirstItemBackgroundProperty, Brushes.Transparent);
                    SetValue(FirstItemTooltipProperty, string.Empty);
                }
            }
        }

        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            nameof(View),
            typeof(LabelsControlViewType),
            typeof(LabelsControl),
            new PropertyMetadata(LabelsControlViewType.Extended));

        /// <summary>
        /// Registering it as read-only means that writing it needs this key. The ReadOnly field
        /// next to it is the identifier used for reading and binding.
        /// </summary>
        public static readonly DependencyPropertyKey FirstItemTextProperty = DependencyProperty.RegisterReadOnly(
            nameof(FirstItemText),
            typeof(string),
            typeof(LabelsControl),
            new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty FirstItemTextPropertyReadOnly = FirstItemTextProperty.DependencyProperty;

        public static readonly DependencyPropertyKey FirstItemBackgroundProperty = DependencyProperty.RegisterReadOnly(
            nameof(FirstItemBackground),
            typeof(Brush),
            typeof(LabelsControl),
            new PropertyMetadata(Brushes.Transparent));
        public static readonly DependencyProperty FirstItemBackgroundPropertyReadOnly = FirstItemBackgroundProperty.DependencyProperty;

        public static readonly DependencyPropertyKey FirstItemTooltipProperty = DependencyProperty.RegisterReadOnly(
            nameof(FirstItemTooltip),
            typeof(string),
            typeof(LabelsControl),
            new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty FirstItemTooltipPropertyReadOnly = FirstItemTooltipProperty.DependencyProperty;

        public string FirstItemTooltip
        {
            get => (string)GetValue(FirstItemTooltipPropertyReadOnly);
            // The setter writes through the key, as UpdateSummary does directly.
            protected set => SetValue(FirstItemTooltipProperty, value);
        }

        public string FirstItemText
        {
            get => (string)GetValue(FirstItemTextPropertyReadOnly);
            protected set => SetValue(FirstItemTextProperty, value);
        }

        public Brush FirstItemBackground
        {
            get => (Brush)GetValue(FirstItemBackgroundPropertyReadOnly);
            protected set => SetValue(FirstItemBackgroundProperty, value);
        }

        public LabelsControlViewType View
        {
            get => (LabelsControlViewType)GetValue(ViewProperty);
            set => SetValue(ViewProperty, value);
        }
    }
}
