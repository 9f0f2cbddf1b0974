/*
 * Describes one context menu item as a content element whose settings are all dependency
 * properties, so they can be set or bound from XAML. Unset values fall back to Action Add, type
 * Entry, IsVisible true, ShowKeyGesture false, and null for the rest. Nested items go into
 * ChildItems, whose collection is built in the constructor with AddChilds and RemoveChilds as
 * callbacks; the base collection's constructor takes these as its add-to and remove-from logical
 * tree actions. ContextMenuCustomizationsCollection adds nothing of its own and only fixes the
 * item type of that base collection to ContextMenuCustomization.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using CYLATRO.Wawi.Style.Controls.Shared;

namespace CYLATRO.Wawi.ListView.TableListView.ContextMenu;

/// <summary>
/// Declarative context menu entry: Action says whether it adds or removes an entry, and Type picks
/// entry, separator or header.
/// </summary>
public sealed class ContextMenuCustomization : FrameworkContentElement
{
    /// <summary>
    /// Defaults to Add, so an item that sets no Action is treated as an entry to add.
    /// </summary>
    public static readonly DependencyProperty ActionProperty =
        DependencyProperty.Register("Action", typeof(ContextMenuCustomizationAction),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(ContextMenuCustomizationAction.Add));
    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register("Command", typeof(ICommand),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    public static readonly DependencyProperty CommandParameterProperty =
        DependencyProperty.Register("CommandParameter", typeof(object),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    /// <summary>
    /// Defaults to Entry, so a plain item with Content and Command needs no type.
    /// </summary>
    public static readonly DependencyProperty ContextMenuCustomizationTypeProperty =
        DependencyProperty.Register("ContextMenuCustomizationType", typeof(ContextMenuCustomizationType),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(ContextMenuCustomizationType.Entry));
    public static readonly DependencyProperty ContentProperty =
        DependencyProperty.Register("Content", typeof(object),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    public static readonly DependencyProperty KeyGestureProperty =
        DependencyProperty.Register("KeyGesture", typeof(KeyGesture),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    /// <summary>
    /// Defaults to false, so a KeyGesture set on its own is not shown unless this is turned on.
    /// </summary>
    public static readonly DependencyProperty ShowKeyGestureProperty =
        DependencyProperty.Register("ShowKeyGesture", typeof(bool),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(false));
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    public static readonly DependencyProperty ItemTemplateProperty =
        DependencyProperty.Register("ItemTemplate", typeof(DataTemplate),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(null));
    /// <summary>
    /// Defaults to true; an item is hidden only when this is set or bound to false.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty =
        DependencyProperty.Register("IsVisible", typeof(bool),
            typeof(ContextMenuCustomization), 
            new PropertyMetadata(true));

    /// <summary>
    /// ChildItems is get-only and assigned here once, so each item owns exactly one child
    /// collection for its whole life.
    /// </summary>
    public ContextMenuCustomization()
	{
		this.ChildItems = new ContextMenuCustomizationsCollection(AddChilds, RemoveChilds);
	}

	/// <summary>
	/// Makes each passed element a logical child of this item, which lets inherited values such as
	/// DataContext and resource lookups reach items declared inside ChildItems; an empty collection
	/// does nothing.
	/// </summary>
	internal void AddChilds(System.Collections.Generic.ICollection<FrameworkContentElement> childs)
	{
		foreach (var det in childs)
		{
			this.AddLogicalChild(det);
		}
	}

	/// <summary>
	/// Reverses AddChilds for each passed element, detaching it from this item's logical tree.
	/// </summary>
	internal void RemoveChilds(System.Collections.Generic.ICollection<FrameworkContentElement> childs)
	{
		foreach (var det in childs)
		{
			this.RemoveLogicalChild(det);
		}
	}

	public System.Collections.IEnumerable ItemsSource
	{
		get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); }
		set { SetValue(ItemsSourceProperty, value); }
	}

	public DataTemplate ItemTemplate
	{
		get { return (DataTemplate)GetValue(ItemTemplateProperty); }
		set { SetValue(ItemTemplateProperty, value); }
	}
	
	[Bindable(true)]
	public object Content
	{
		get { return GetValue(ContentProperty); }
		set { SetValue(ContentProperty, value); }
	}
	
	[Bindable(true)]
	public ContextMenuCustomizationType ContextMenuCustomizationType
	{
		get { return (ContextMenuCustomizationType)GetValue(ContextMenuCustomizationTypeProperty); }
		set { SetValue(ContextMenuCustomizationTypeProperty, value); }
	}

	[Bindable(true)]
	public ICommand Command
	{
		get { return (ICommand)GetValue(CommandProperty); }
		set { SetValue(CommandProperty, value); }
	}
	
	[Bindable(true)]
	public object CommandParameter
	{
		get { return GetValue(CommandParameterProperty); }
		set { SetValue(CommandParameterProperty, value); }
	}

	[Bindable(true)]
	public ContextMenuCustomizationAction Action
	{
		get { return (ContextMenuCustomizationAction)GetValue(ActionProperty); }
		set { SetValue(ActionProperty, value); }
	}

	[Bindable(true)]
	public KeyGesture KeyGesture
	{
		get { return (KeyGesture)GetValue(KeyGestureProperty); }
		set { SetValue(KeyGestureProperty, value); }
	}

	[Bindable(true)]
	public bool ShowKeyGesture
	{
		get { return (bool)GetValue(ShowKeyGestureProperty); }
		set { SetValue(ShowKeyGestureProperty, value); }
	}

	/// <summary>
	/// Not bindable because the collection instance never changes and is filled in place.
	/// </summary>
	[Bindable(false)]
	public ContextMenuCustomizationsCollection ChildItems { get; }

	[Bindable(true)]
	public bool IsVisible
	{
		get { return (bool)GetValue(IsVisibleProperty); }
		set { SetValue(IsVisibleProperty, value); }
	}
}

public sealed class ContextMenuCustomizationsCollection : FrameworkElementCollection<ContextMenuCustomization>
{
	public ContextMenuCustomizationsCollection(Action<System.Collections.Generic.ICollection<FrameworkContentElement>> addToLogicalTree, Action<System.Collections.Generic.ICollection<FrameworkContentElement>> removeFromLogicalTree) : base(addToLogicalTree, removeFromLogicalTree)
	{
	}
}
