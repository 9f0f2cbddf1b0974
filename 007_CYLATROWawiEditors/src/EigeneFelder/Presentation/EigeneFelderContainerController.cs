/*
 * Fills the custom-field container view model from a list of fields grouped by FeldGruppe, and
 * later collects the edited values back. An assign call first hands the fields to the model, which
 * keeps its own dictionary of them by key. It then fetches session data (field definitions and
 * country names) for the bezugsTyp and shopKey from the model's cache, maps everything through
 * EigeneFelderMapper and replaces FelderGruppen. The synchronous and asynchronous assign paths
 * differ only in how session data is fetched. GetEigeneFelder writes view-model values into the
 * model's fields before returning them, and before any assign call it returns an empty list.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.Editors.Contracts;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;
using System.Collections.ObjectModel;
using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EigeneFelderContainerController<TFeld>
    : WawiContentControllerBase<EigeneFelderContainerViewModel>,
      IEigeneFelderContainerController<TFeld>
    where TFeld : IEigenesFeld
{
    private readonly EigeneFelderContainerModel<TFeld> _model;
    /// <summary>
    /// Passed to the mapper on every assign, so every composition gets this same instance rather
    /// than a new one.
    /// </summary>
    private readonly EditInHtmlEditorCommand _editInHtmlEditorCommand;
    private readonly NavigateToUrlCommand _navigateToUrlCommand;

    public EigeneFelderContainerController(
        EigeneFelderContainerModel<TFeld> model,
        IHtmlEditorCoreConnector htmlEditorCoreConnector
    )
    {
        _model = model;

        _navigateToUrlCommand = new NavigateToUrlCommand();
        _editInHtmlEditorCommand = new EditInHtmlEditorCommand(htmlEditorCoreConnector);

        ViewModel = new EigeneFelderContainerViewModel();
    }

    /// <summary>
    /// Async counterpart of ComposeEigeneFelderViewModels. Only the session-data lookup differs,
    /// and the mapping step is shared.
    /// </summary>
    private async Task<IEnumerable<EigeneFelderGruppeViewModel>> ComposeEigeneFelderViewModelsAsync(
        IReadOnlyList<TFeld> eigeneFelder,
        EditInHtmlEditorCommand editInHtmlEditorCommand,
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    )
    {
        var sessionData = await _model
            .GetSessionDataAsync(bezugsTyp, shopKey)
            .ConfigureAwait(false);

        return ComposeEigeneFelder(eigeneFelder, editInHtmlEditorCommand, sessionData);
    }

    private IEnumerable<EigeneFelderGruppeViewModel> ComposeEigeneFelder(
        IReadOnlyList<TFeld> eigeneFelder,
        EditInHtmlEditorCommand editInHtmlEditorCommand,
        EigeneFelderSessionData sessionData
    )
    {
        var dict = sessionData.EigeneFelder;
        var laenderlist = sessionData.Laenderlist;

        // Mapped fields are bucketed by FeldGruppe and ordered by Sortierung within each group.
        // Groups keep the order in which their first field appears. For example, fields (A,2),
        // (B,1), (A,1) give group A holding 1 then 2, followed by group B holding 1. The query is
        // lazy and is evaluated when the ObservableCollection is built from it.
        var vm = EigeneFelderMapper
            .MapToViewModel(
                eigeneFelder,
                dict,
                laenderlist,
                editInHtmlEditorCommand,
                _navigateToUrlCommand
            )
            .GroupBy(x => x.FeldGruppe)
            .Select(grp => new EigeneFelderGruppeViewModel(
                grp.Key,
                grp.OrderBy(x => x.Sortierung).ToList()
            ));
        return vm;
    }

    private IEnumerable<EigeneFelderGruppeViewModel> ComposeEigeneFelderViewModels(
        IReadOnlyList<TFeld> eigeneFelder,
        EditInHtmlEditorCommand editInHtmlEditorCommand,
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    )
    {
        var sessionData = _model.GetSessionData(bezugsTyp, shopKey);

        return ComposeEigeneFelder(eigeneFelder, editInHtmlEditorCommand, sessionData);
    }

    public bool Validate()
    {
        // Every field is validated, so each one shows its own error; the result is false if any fails.
        return ViewModel.FelderGruppen.SelectMany(x => x.EigeneFelder).Select(x => x.Validate()).ToList().All(x => x);
    }

    public async Task AssignEigeneFelderAsync(
        IReadOnlyList<TFeld> eigeneFelder,
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    )
    {
        // The model replaces its whole field dictionary here, and the list it returns, not the
        // caller's list, is what gets mapped.
        var felder = _model.LoadEigeneFelder(eigeneFelder);

        var felderGruppen = await ComposeEigeneFelderViewModelsAsync(
                felder,
                _editInHtmlEditorCommand,
                bezugsTyp,
                shopKey
            )
            .ConfigureAwait(false);

        ViewModel.FelderGruppen = new ObservableCollection<EigeneFelderGruppeViewModel>(
            felderGruppen
        );

        // Validating right after loading makes errors on the loaded values visible at once. The
        // result is not used here.
        Validate();
    }

    public void AssignEigeneFelder(
        IReadOnlyList<TFeld> eigeneFelder,
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    )
    {
        var felder = _model.LoadEigeneFelder(eigeneFelder);

        var felderGruppen = ComposeEigeneFelderViewModels(
            felder,
            _editInHtmlEditorCommand,
            bezugsTyp,
            shopKey
        );

        ViewModel.FelderGruppen = new ObservableCollection<EigeneFelderGruppeViewModel>(
            felderGruppen
        );

        Validate();
    }

    /// <summary>
    /// Only the view models currently in FelderGruppen are changed. A later assign replaces them
    /// with new view models that do not receive this setting.
    /// </summary>
    public void SetReadOnlyMode(bool isReadOnly)
    {
        foreach (var felderGruppe in ViewModel.FelderGruppen)
        {
            foreach (var eigenesFeld in felderGruppe.EigeneFelder)
            {
                eigenesFeld.IsReadOnly = isReadOnly;
            }
        }
    }

    public IReadOnlyList<TFeld> GetEigeneFelder()
    {
        // ToList is needed because ForEach is a List method. Returning inside the lambda skips
        // only the current field.
        ViewModel.FelderGruppen
            .SelectMany(x => x.EigeneFelder)
            .ToList()
            .ForEach(vm =>
            {
                // A view model whose key is not in the model's dictionary has no entry to write to
                // and is skipped.
                if (!_model.HasFeldValue(vm.FeldKey))
                {
                    return;
                }
                // All typed values are passed. Update keeps only the one that matches FeldTyp and
                // clears the others.
                _model.Update(
                    vm.FeldTyp,
                    vm.FeldKey,
                    vm.FeldValueString,
                    vm.FeldValueDecimal,
                    vm.FeldValueInteger,
                    vm.FeldValueDateTime,
                    vm.FeldValueBoolean
                );
            });

        return _model.GetCurrentEigeneFelder();
    }
}
