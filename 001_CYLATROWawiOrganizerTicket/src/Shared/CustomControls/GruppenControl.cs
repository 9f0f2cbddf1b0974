/*
 * Shows a list of checkable groups as one summary: the first group's display text and colour, with
 * the other groups' names in a tooltip. Setting ItemsSource moves the CollectionChanged
 * subscription from the old collection to the new one and recomputes the three read-only
 * first-item properties. Every later change to that collection recomputes them again. View is only
 * stored here. The static constructor points the default style key at this type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.CustomControls;

public class GruppenControl : Control
{
	/// <summary>
	/// The default collection instance lives in the metadata, so every control without its own
	/// ItemsSource shares it. The change callback does not run for a default value, so no
	/// subscription is made to it.
	/// </summary>
	public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<CheckableGruppeViewModel>), typeof(GruppenControl), new PropertyMetadata(new ObservableCollection<CheckableGruppeViewModel>(), OnItemsSourceChanged));
	public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(nameof(View), typeof(GruppenControlViewType), typeof(GruppenControl), new PropertyMetadata(GruppenControlViewType.Extended));
	/// <summary>
	/// Unlike the other two read-only properties, FirstItemText has no public DependencyProperty
	/// field; its getter reaches the property through the key.
	/// </summary>
	public static readonly DependencyPropertyKey FirstItemTextProperty = DependencyProperty.RegisterReadOnly("FirstItemText", typeof(string), typeof(GruppenControl), new PropertyMetadata(string.Empty));
	public static readonly DependencyPropertyKey FirstItemBackgroundProperty = DependencyProperty.RegisterReadOnly("FirstItemBackground", typeof(Brush), typeof(GruppenControl), new PropertyMetadata(Brushes.Transparent));
	public static readonly DependencyProperty FirstItemBackgroundPropertyReadOnly = FirstItemBackgroundProperty.DependencyProperty;
	public static readonly DependencyPropertyKey FirstItemTooltipProperty = DependencyProperty.RegisterReadOnly("FirstItemTooltip", typeof(string), typeof(GruppenControl), new PropertyMetadata(string.Empty));
	public static readonly DependencyProperty FirstItemTooltipPropertyReadOnly = FirstItemTooltipProperty.DependencyProperty;

	public ObservableCollection<CheckableGruppeViewModel> ItemsSource
	{
		get => (ObservableCollection<CheckableGruppeViewModel>)GetValue(ItemsSourceProperty);
		set => SetValue(ItemsSourceProperty, value);
	}

	private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var control = (GruppenControl)d;
		// Unsubscribing from the replaced collection stops it from driving updates and from
		// holding a reference to this control through the handler.
		if (e.OldValue is ObservableCollection<CheckableGruppeViewModel> oldItems)
			oldItems.CollectionChanged -= control.OnItemsCollectionChanged;
		if (e.NewValue is ObservableCollection<CheckableGruppeViewModel> newItems)
			newItems.CollectionChanged += control.OnItemsCollectionChanged;
		control.UpdateFirstItem(e.NewValue as ObservableCollection<CheckableGruppeViewModel>);
	}

	private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateFirstItem(ItemsSource);

	// The first-item values are derived here whenever the value or its items change, whether it
	// is set in code, by a binding or by a style.
	private void UpdateFirstItem(ObservableCollection<CheckableGruppeViewModel> value)
	{
			if (value != null && value.Any())
			{
				SetValue(FirstItemTextProperty, value.First().DisplayText);
				// If the colour string does not parse to a solid brush, the background keeps its
				// previous value instead of being reset.
				if (new BrushConverter().ConvertFromString(value.First().ColorHex.ColorString) is SolidColorBrush solidColorBrush)
				{
					solidColorBrush.Freeze();
					SetValue(FirstItemBackgroundProperty, solidColorBrush);
				}

				// The tooltip lists every other group, one per line. For example, groups A, B and
				// C give text A and the tooltip B and C on two lines. Except also drops duplicates
				// and any item equal to the first.
				SetValue(FirstItemTooltipProperty,
					string.Join(System.Environment.NewLine, value.Except(value.First().Yield()).Select(x => x.DisplayText)));
			}
			else
			{
				SetValue(FirstItemTextProperty, string.Empty);
				SetValue(FirstItemBackgroundProperty, Brushes.Transparent);
				SetValue(FirstItemTooltipProperty, string.Empty);
			}
	}

	public string FirstItemTooltip
	{
		get => (string)GetValue(FirstItemTooltipPropertyReadOnly);
		protected set => SetValue(FirstItemTooltipProperty, value);
	}

	public string FirstItemText
	{
		get => (string)GetValue(FirstItemTextProperty.DependencyProperty);
		protected set => SetValue(FirstItemTextProperty, value);
	}

	public Brush FirstItemBackground
	{
		get => (Brush)GetValue(FirstItemBackgroundPropertyReadOnly);
		protected set => SetValue(FirstItemBackgroundProperty, value);
	}

	public GruppenControlViewType View
	{
		get => (GruppenControlViewType)GetValue(ViewProperty);
		set => SetValue(ViewProperty, value);
	}

	static GruppenControl()
	{
		FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GruppenControl), new FrameworkPropertyMetadata(typeof(GruppenControl)));
	}
}
