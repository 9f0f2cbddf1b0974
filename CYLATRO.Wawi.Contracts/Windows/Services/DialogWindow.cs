/*
 * Builds the dialog window in code from its controller, with no XAML. Clicks are routed through
 * the controller's ActivateCommand. The controller's DialogConfirmed event is what closes the
 * window on confirmation: a modal window by setting DialogResult, any other by Close. Any other
 * close asks a close-aware controller for permission first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Style.Controls;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// The window a dialog controller is shown in: its header on top, its content view model in the
/// middle (shown through the data template registered for the view model type) and its buttons
/// at the bottom, additional ones on the left. A button click activates the button through the
/// controller; a confirmation that closes the dialog closes the window.
/// </summary>
public sealed class DialogWindow : CylatroWindow
{
    private readonly IDialogController _controller;
    private readonly ContentPresenter _content = new() { Margin = new Thickness(12) };
    /// <summary>
    /// Set just before a confirmation closes the window, so OnClosing lets that close through
    /// without asking the controller.
    /// </summary>
    private bool _closedByConfirmation;

    public DialogWindow(IDialogController controller, WindowSettings settings)
    {
        _controller = controller ?? throw new ArgumentNullException(nameof(controller));
        // Falls back to the controller's defaults and then to fresh settings, so ApplySettings
        // never receives null.
        settings ??= controller.DefaultWindowSettings ?? new WindowSettings();
        DataContext = controller;

        // LastChildFill gives the leftover space to the last child added, so header and buttons
        // must be added before the content presenter.
        var root = new DockPanel { LastChildFill = true };
        var header = CreateHeader(controller.HeaderInformation);
        DockPanel.SetDock(header, Dock.Top);
        root.Children.Add(header);

        // LastChildFill is false so the right-docked main bar is not stretched and the two bars
        // stay at opposite edges.
        var buttons = new DockPanel { Margin = new Thickness(12, 0, 12, 12), LastChildFill = false };
        var additional = CreateButtonBar(controller.AdditionalCommands, Dock.Left);
        var main = CreateButtonBar(controller.DialogCommands, Dock.Right);
        buttons.Children.Add(additional);
        buttons.Children.Add(main);
        DockPanel.SetDock(buttons, Dock.Bottom);
        root.Children.Add(buttons);

        root.Children.Add(_content);
        Content = root;

        // Runs after the header is built; the window title is copied once here, so later header
        // title changes do not reach it.
        ApplySettings(settings, controller.HeaderInformation);
        controller.DialogConfirmed += OnDialogConfirmed;
        Closing += OnClosing;
        // Unsubscribing on Closed stops a controller that outlives the window from calling into
        // it.
        Closed += (_, _) => controller.DialogConfirmed -= OnDialogConfirmed;
    }

    /// <summary>
    /// The button the dialog was left with: the confirmed one, else the close (cancel) button.
    /// </summary>
    public IDialogCommandViewModel Result => _controller.ConfirmedCommand ?? _controller.CloseCommand;

    /// <summary>
    /// Shows the content view model again (after the controller's initialization replaced it).
    /// </summary>
    public void RefreshContent() => _content.Content = _controller.ContentViewModel;

    private void ApplySettings(WindowSettings settings, HeaderInformation header)
    {
        // Example: with Title null and UseHeaderTitleAsWindowTitle true the header's title is
        // used; with that flag false the title is empty.
        Title = settings.Title ?? (settings.UseHeaderTitleAsWindowTitle ? header.Title : string.Empty);
        if (!string.IsNullOrWhiteSpace(settings.WindowName))
        {
            Name = settings.WindowName;
        }

        if (settings.Size is { } size)
        {
            Width = size.Width;
            Height = size.Height;
        }
        else
        {
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        if (settings.MinSize is { } minSize)
        {
            MinWidth = minSize.Width;
            MinHeight = minSize.Height;
        }

        if (settings.IsFixedSize)
        {
            // Only resizing is locked; the size comes from Size, which WithFixedSize sets.
            ResizeMode = ResizeMode.NoResize;
        }
    }

    private static FrameworkElement CreateHeader(HeaderInformation header)
    {
        var panel = new StackPanel { Margin = new Thickness(12, 12, 12, 0) };
        panel.SetBinding(VisibilityProperty, new Binding(nameof(HeaderInformation.IsVisible)) { Source = header, Converter = new BooleanToVisibilityConverter() });

        var title = new TextBlock { FontSize = 18, FontWeight = FontWeights.SemiBold };
        title.SetBinding(TextBlock.TextProperty, new Binding(nameof(HeaderInformation.Title)) { Source = header });
        panel.Children.Add(title);

        var subTitle = new TextBlock { TextWrapping = TextWrapping.Wrap };
        subTitle.SetBinding(TextBlock.TextProperty, new Binding(nameof(HeaderInformation.SubTitle)) { Source = header });
        panel.Children.Add(subTitle);

        // The link text is fixed; the link is shown only while DocumentationLink is set.
        var link = new Hyperlink(new Run("Hilfe"));
        link.SetBinding(Hyperlink.NavigateUriProperty, new Binding(nameof(HeaderInformation.DocumentationLink)) { Source = header });
        link.RequestNavigate += (_, e) => CYLATRO.Shared.Extensions.StringExtensions.TryOpenUriWithDefaultBrowser(e.Uri?.AbsoluteUri);
        var linkBlock = new TextBlock(link);
        linkBlock.SetBinding(VisibilityProperty, new Binding(nameof(HeaderInformation.DocumentationLink)) { Source = header, Converter = NullToCollapsedConverter.Instance });
        panel.Children.Add(linkBlock);
        return panel;
    }

    private StackPanel CreateButtonBar(DialogCommandCollection commands, Dock dock)
    {
        var bar = new StackPanel { Orientation = Orientation.Horizontal };

        // Fill rebuilds the whole bar, so any change to the collection recreates every button in
        // collection order.
        void Fill()
        {
            bar.Children.Clear();
            foreach (var command in commands)
            {
                bar.Children.Add(CreateButton(command));
            }
        }

        Fill();
        commands.CollectionChanged += (_, _) => Fill();
        DockPanel.SetDock(bar, dock);
        return bar;
    }

    private Button CreateButton(IDialogCommandViewModel command)
    {
        var button = new Button
        {
            Content = command.Content,
            IsDefault = command.IsDefault,
            IsCancel = command.IsCancel,
            MinWidth = 90,
            Margin = new Thickness(6, 0, 0, 0),
            Padding = new Thickness(8, 3, 8, 3),
        };
        button.SetBinding(VisibilityProperty, new Binding(nameof(IDialogCommandViewModel.CommandVisibility)) { Source = command });
        button.IsEnabled = command.CanActivate();
        EventHandler requery = (_, _) => button.IsEnabled = command.CanActivate();
        CommandManager.RequerySuggested += requery;
        // RequerySuggested holds its handlers weakly; keeping the delegate in Tag keeps it alive
        // as long as the button.
        button.Tag = requery;
        button.Click += (_, _) =>
        {
            // When activation is refused, a cancel button still closes the window, and that close
            // goes through OnClosing.
            if (!_controller.ActivateCommand(command) && command.IsCancel)
            {
                Close();
            }
        };
        return button;
    }

    /// <summary>
    /// Set by the service before ShowDialog, so a confirmation ends the modal loop through DialogResult.
    /// </summary>
    internal bool IsShownModally { get; set; }

    private void OnDialogConfirmed(object sender, DialogConfirmedEventArgs e)
    {
        // Ignores KeepOpen confirmations and windows that are not visible.
        if (!e.CloseWindow || !IsVisible)
        {
            return;
        }

        _closedByConfirmation = true;
        if (IsShownModally)
        {
            // Setting DialogResult closes a modal window and ends ShowDialog; Cancel and No give
            // false, every other result and a null command give true.
            DialogResult = e.Command?.DialogResultOnActivation is not Dialog.DialogResult.Cancel and not Dialog.DialogResult.No;
        }
        else
        {
            Close();
        }
    }

    private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Closes caused by a confirmation pass unchecked; any other close is checked only when the
        // controller is ICloseAware.
        if (_closedByConfirmation || _controller is not CYLATRO.Infrastructure.Shared.ICloseAware closeAware)
        {
            return;
        }

        var mayClose = true;
        // mayClose starts true and only the callback changes it; a callback that runs after
        // ConfirmClosing returns comes too late to cancel this close.
        closeAware.ConfirmClosing(this, allowed => mayClose = allowed);
        e.Cancel = !mayClose;
    }

    private sealed class NullToCollapsedConverter : IValueConverter
    {
        public static readonly NullToCollapsedConverter Instance = new();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => value == null ? Visibility.Collapsed : Visibility.Visible;

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => throw new NotSupportedException();
    }
}
