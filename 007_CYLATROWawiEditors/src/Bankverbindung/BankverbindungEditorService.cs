/*
 * Shows the bank connection editor as a modal window for BankverbindungEditorViewModel. It wraps
 * the outcome in an editor result holding the success flag, the connection passed in and the
 * edited connection.
 */
using System;
using CYLATRO.Wawi.Contracts.Mvcvm.Abstraction;
using CYLATRO.Wawi.Editors.Contracts.Bankverbindung;
using CYLATRO.Wawi.Editors.Contracts.Common;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Windows.Contracts.Dialoge;

namespace CYLATRO.Wawi.Editors.Bankverbindung;

public class BankverbindungEditorService : IBankverbindungEditorService
{
    private readonly IWindowService _windowService;

    public BankverbindungEditorService(IWindowService windowService)
    {
        _windowService = windowService;
    }

    public EditorServiceResult<IBankkontoverbindung> Edit(
        IBankkontoverbindung bankkontoverbindung = null,
        string title = null,
        string subtitle = null,
        string documentationLink = null)
    {
        var result = _windowService
            .Builder<BankverbindungEditorViewModel>()
                .InitFunc(viewModel =>
                {
                    viewModel.Title = title;
                    viewModel.Subtitle = subtitle;
                    // A blank or whitespace link becomes null instead of being parsed, so only
                    // non-blank text reaches new Uri, which throws if the text is not an absolute
                    // URI.
                    viewModel.DocumentationLink =
                        string.IsNullOrWhiteSpace(documentationLink) ? null : new Uri(documentationLink);
                    // A null connection here makes OnInitializeAsync choose the new-entry title
                    // and create an empty connection.
                    viewModel.Bankkontoverbindung = bankkontoverbindung;
                })
            .ShowModal();

        return new EditorServiceResult<IBankkontoverbindung>(result.Success, bankkontoverbindung,
            result.Result.Bankkontoverbindung);
    }
}
