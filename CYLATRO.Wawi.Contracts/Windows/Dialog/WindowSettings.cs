using System.Windows;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// How a dialog window is shown: title, size limits and name. The With… methods change this
/// instance and return it.
/// </summary>
public class WindowSettings
{
    public string Title { get; set; }

    public string WindowName { get; set; }

    public Size? Size { get; set; }

    public Size? MinSize { get; set; }

    public bool IsFixedSize { get; set; }

    /// <summary>
    /// When true (default) the window title is the dialog header's title if no Title is set.
    /// </summary>
    public bool UseHeaderTitleAsWindowTitle { get; set; } = true;

    public WindowSettings WithTitle(string title)
    {
        Title = title;
        return this;
    }

    public WindowSettings WithSize(Size size)
    {
        Size = size;
        return this;
    }

    public WindowSettings WithMinSize(Size minSize)
    {
        MinSize = minSize;
        return this;
    }

    public WindowSettings WithFixedSize(Size size)
    {
        Size = size;
        IsFixedSize = true;
        return this;
    }

    /// <summary>
    /// Names the window so UI test tools find it.
    /// </summary>
    public WindowSettings WithWindowNameForTestComplete(string windowName)
    {
        WindowName = windowName;
        return this;
    }

    public WindowSettings DisableHeaderTitleAsWindowTitle()
    {
        UseHeaderTitleAsWindowTitle = false;
        return this;
    }
}
