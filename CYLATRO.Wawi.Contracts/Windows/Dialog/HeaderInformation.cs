/*
 * Observable header values of a dialog; DialogWindow binds its header's title, subtitle, help link
 * and visibility to these properties.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// The header of a dialog: title, subtitle and a link to its documentation.
/// </summary>
public class HeaderInformation : ObservableObject
{
    private string _title;
    private string _subTitle;
    private Uri _documentationLink;
    /// <summary>
    /// Starts true so a new header is shown; when false, DialogWindow collapses the whole header
    /// panel.
    /// </summary>
    private bool _isVisible = true;

    public string Title
    {
        get => _title;
        set => SetField(ref _title, value);
    }

    public string SubTitle
    {
        get => _subTitle;
        set => SetField(ref _subTitle, value);
    }

    /// <summary>
    /// While null, DialogWindow hides the help link.
    /// </summary>
    public Uri DocumentationLink
    {
        get => _documentationLink;
        set => SetField(ref _documentationLink, value);
    }

    public bool IsVisible
    {
        get => _isVisible;
        set => SetField(ref _isVisible, value);
    }
}
