/*
 * View model for one custom field, with one typed value slot for each kind of field, plus a
 * command that opens links and a required-field validation rule. The rule, registered in the
 * constructor, reports an error when a value property of a required field is validated while the
 * slot for its FeldTyp is empty. Which slot counts is chosen by FeldTyp, not by the property being
 * validated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EigenesFeldViewModel : DeprecatedViewModelBase
{
    private string _feldValueString;
    private int? _feldValueInteger;
    private decimal? _feldValueDecimal;
    private DateTime? _feldValueDateTime;
    private IReadOnlyList<string> _wertliste;
    private int _sortierung;
    private bool? _feldValueBoolean;
    private bool _isReadOnly;

    /// <summary>
    /// Overload without an HTML editor command; it passes null for that command.
    /// </summary>
    public EigenesFeldViewModel(
        EigenesFeldKey eigenesFeldKey,
        string feldName,
        string feldGruppe,
        FeldTyp feldTyp,
        IEnumerable<string> wertliste,
        bool isRequired,
        NavigateToUrlCommand navigateToUrlCommand) :
        this(eigenesFeldKey, feldName, feldGruppe, feldTyp, wertliste, null, isRequired, navigateToUrlCommand)
    {
    }

    public EigenesFeldViewModel(
        EigenesFeldKey eigenesFeldKey,
        string feldName,
        string feldGruppe,
        FeldTyp feldTyp,
        IEnumerable<string> wertliste,
        EditInHtmlEditorCommand editInHtmlEditorCommand,
        bool isRequired,
        NavigateToUrlCommand navigateToUrlCommand)
    {
        FeldKey = eigenesFeldKey;
        FeldName = feldName;
        FeldGruppe = feldGruppe;
        FeldTyp = feldTyp;
        // The values are copied into a new read-only list, with null treated as empty, so later
        // changes to the caller's sequence do not reach Wertliste.
        _wertliste = new List<string>(wertliste ?? Enumerable.Empty<string>()).AsReadOnly();

        EditInHtmlEditorCommand = editInHtmlEditorCommand;
        IsRequired = isRequired;
        NavigateToUrlCommand = navigateToUrlCommand;
        // Each instance gets its own rule, which yields an error only when IsRequired is true.
        Validator.AddValidationRule(new PflichtfeldValidationRule());
    }

    public string FeldName { get; }

    public string FeldGruppe { get; }

    public FeldTyp FeldTyp { get; }

    public EigenesFeldKey FeldKey { get; }

    public EditInHtmlEditorCommand EditInHtmlEditorCommand { get; }

    public bool IsRequired { get; }

    public NavigateToUrlCommand NavigateToUrlCommand { get; }

    public string FeldValueString
    {
        get => _feldValueString;
        set => SetField(ref _feldValueString, value);
    }

    public int? FeldValueInteger
    {
        get => _feldValueInteger;
        set => SetField(ref _feldValueInteger, value);
    }

    public decimal? FeldValueDecimal
    {
        get => _feldValueDecimal;
        set => SetField(ref _feldValueDecimal, value);
    }

    public DateTime? FeldValueDateTime
    {
        get => _feldValueDateTime;
        set => SetField(ref _feldValueDateTime, value);
    }

    public IReadOnlyList<string> Wertliste
    {
        get => _wertliste;
        private set => SetField(ref _wertliste, value);
    }

    public bool? FeldValueBoolean
    {
        get => _feldValueBoolean;
        set => SetField(ref _feldValueBoolean, value);
    }

    public int Sortierung
    {
        get => _sortierung;
        set => SetField(ref _sortierung, value);
    }

    public bool IsReadOnly
    {
        get => _isReadOnly;
        set => SetField(ref _isReadOnly, value);
    }
}

public sealed class NavigateToUrlCommand : CommandBase<string>
{
    public override void Execute(string uri)
    {
        // An address with a scheme of its own (HTTP://, ftp://, mailto:) is kept as it is.
        if (!uri.Contains("://") && !uri.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
        {
            uri = $"https://{uri}";
        }

        uri.TryOpenUriWithDefaultBrowser();
    }
}

internal class PflichtfeldValidationRule : ValidationRuleBase<EigenesFeldViewModel>
{
    public override string ValidateProperty(EigenesFeldViewModel validationObject, string propertyName)
    {
        // Other properties, such as Sortierung or IsReadOnly, never produce this error, even on a
        // required field.
        if (validationObject.IsRequired && IsValueField(propertyName) &&
            !HasValue(validationObject))
        {
            return Resources.EigeneFelder_Validation_PflichtfeldOhneWert;
        }

        return ValidationConstants.NoError();
    }

    private static bool HasValue(EigenesFeldViewModel validationObject)
    {
        // For Boolean only null counts as empty, so false is a value. Fields built by
        // EigeneFelderMapper start with a non-null FeldValueBoolean, so a mapped Boolean field
        // passes until the flag is set to null.
        switch (validationObject.FeldTyp)
        {
            case FeldTyp.Boolean:
                return validationObject.FeldValueBoolean.HasValue;
            case FeldTyp.Integer:
                return validationObject.FeldValueInteger.HasValue;
            case FeldTyp.Decimal:
            // Price stores its value in the decimal slot, like Decimal.
            case FeldTyp.Price:
                return validationObject.FeldValueDecimal.HasValue;
            case FeldTyp.DateTime:
                return validationObject.FeldValueDateTime.HasValue;
            default:
                // Text and every other kind use the string slot. Empty counts as missing, but
                // whitespace counts as a value, unlike the IsNullOrWhiteSpace checks in the
                // editors.
                return !string.IsNullOrEmpty(validationObject.FeldValueString);
        }
    }

    private static bool IsValueField(string propertyName)
    {
        // The array is built on each call, and the names are compared ordinally and
        // case-sensitively.
        return new[]
            {
                nameof(EigenesFeldViewModel.FeldValueBoolean),
                nameof(EigenesFeldViewModel.FeldValueDecimal),
                nameof(EigenesFeldViewModel.FeldValueInteger),
                nameof(EigenesFeldViewModel.FeldValueString),
                nameof(EigenesFeldViewModel.FeldValueDateTime)
            }
            .Any(x => x == propertyName);
    }
}
