/*
 * Base view model holding an HTML document and two display flags, trusted sender and show all
 * embedded images, and signalling its view to reload or print. ChangeDocumentData is the only
 * public way to change these three values. It sets them together and raises DocumentNeedsReload
 * once, and only when at least one value differs. Subclasses call the protected Raise methods to
 * request printing or to force a reload.
 */
using System;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;

public abstract class HtmlContentViewModelBase : WawiViewModelBase
{
    private string _htmlContent;
    private bool _isTrustedAbsender;
    private bool _allowAllImages;

    /// <summary>
    /// Both flags start as false with this constructor.
    /// </summary>
    protected HtmlContentViewModelBase(string htmlContent) : this(htmlContent, false, false)
    {
    }

    protected HtmlContentViewModelBase(string htmlContent, bool isTrustedAbsender, bool allowAllImages)
    {
        _htmlContent = htmlContent;
        _isTrustedAbsender = isTrustedAbsender;
        _allowAllImages = allowAllImages;
    }

    /// <summary>
    /// Raised, when HTML-Content has been modified
    /// </summary>
    public event EventHandler DocumentNeedsReload;

    /// <summary>
    /// Raised when a document should be printed
    /// </summary>
    public event EventHandler PrintDocumentRequested;

    /// <summary>
    /// Anzeigen aller (eingebetteten) Bilder in dem angezeigten HTML-Quelltext
    /// </summary>
    public bool AllowAllImages
    {
        get => _allowAllImages;
        private set => SetField(ref _allowAllImages, value);
    }

    /// <summary>
    /// Absender der CYLATRO-Herstellerseite ist vertrauenswürdig
    /// </summary>
    public bool IsTrustedAbsender
    {
        get => _isTrustedAbsender;
        private set => SetField(ref _isTrustedAbsender, value);
    }

    /// <summary>
    /// HTML-string of the HTML-Document that should be shown currently
    /// </summary>
    public string HtmlContent
    {
        get => _htmlContent;
        private set => SetField(ref _htmlContent, value);
    }

    public bool ChangeDocumentData(string htmlContent)
    {
        // Keeps the current flags, so only a different HTML string leads to a reload.
        return ChangeDocumentData(htmlContent, IsTrustedAbsender, AllowAllImages);
    }

    public bool ChangeDocumentData(string htmlContent, bool absenderIstVertrauenswuerdig, bool eingebetteteBilderAnzeigen)
    {
        // Ordinal comparison: identical HTML with AllowAllImages going from false to true still
        // reloads, but an identical triple returns false and raises nothing.
        if (!string.Equals(HtmlContent, htmlContent, StringComparison.Ordinal)
            || IsTrustedAbsender != absenderIstVertrauenswuerdig
            || AllowAllImages != eingebetteteBilderAnzeigen)
        {
            HtmlContent = htmlContent;
            IsTrustedAbsender = absenderIstVertrauenswuerdig;
            AllowAllImages = eingebetteteBilderAnzeigen;

            // Raised only after all three values are set, so handlers read a consistent state.
            RaiseDocumentNeedsReload();

            return true;
        }

        return false;
    }

    protected void RaisePrintDocumentRequested()
    {
        this.PrintDocumentRequested?.Invoke(this, EventArgs.Empty);
    }

    protected void RaiseDocumentNeedsReload()
    {
        this.DocumentNeedsReload?.Invoke(this, EventArgs.Empty);
    }
}
