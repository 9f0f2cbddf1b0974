/*
 * Represents one mailbox in the mailbox list. It wraps the channel model, registers the validation
 * rules, shows protocol and name as columns, and exposes the model's other fields internally.
 * Validation results are pushed in from outside through SetValidationError, which accumulates
 * messages in a tooltip until ResetValidationResult clears them. Name and the protocol text read
 * through to the model without notifications of their own, so RefreshName and RefreshProtocol must
 * be called after the model changes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using StatusKey = CYLATRO.Data.Contracts.Keys.Ticketsystem.StatusKey;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

public sealed class PostfachListViewModel : WawiViewModelBase
{
    private bool _hasValidationErrors;
    private string _validationErrorsTooltip;

    public PostfachListViewModel(EmailChannelModelBase postfachModel)
    {
        PostfachModel = postfachModel;

        Validator.AddValidationRule(new NameValidationRule());
        Validator.AddValidationRule(new AddressValidationRule());
        Validator.AddValidationRule(new ProtocolValidationRule());
        Validator.AddValidationRule(new UsernameValidationRule());
        Validator.AddValidationRule(new PasswordValidationRule());
        Validator.AddValidationRule(new PortValidationRule());

        // Only incoming channels carry a status and a polling interval, so only they get these two
        // rules.
        if (postfachModel is EmailEingangskanalModel)
        {
            Validator.AddValidationRule(new StatusValidationRule());
            Validator.AddValidationRule(new IntervalValidationRule());
        }
    }

    public EmailChannelModelBase PostfachModel { get; }

    public string ValidationErrorsTooltip
    {
        get => _validationErrorsTooltip;
        private set => SetField(ref _validationErrorsTooltip, value);
    }

    [ListViewColumnSettings(true, true, 0, 20d)]
    public bool HasValidationErrors
    {
        get => _hasValidationErrors;
        private set => SetField(ref _hasValidationErrors, value);
    }

    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Postfachverwaltung_Tabelle_Protokoll))]
    [ListViewColumnSettings(true, true, 1, double.NaN)]
    public string ProtocolDisplayString => PostfachModel.Protocol.GetDisplayString();

    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Postfachverwaltung_Tabelle_Name))]
    [ListViewColumnSettings(true, true, 2, double.NaN)]
    public string Name => PostfachModel.Name;

    /// <summary>
    /// Null for outgoing channels, which have no interval.
    /// </summary>
    internal int? IntervalInMinutes => (PostfachModel as EmailEingangskanalModel)?.IntervalInMinutes;
    internal string Serveraddress => PostfachModel.ServerAddress;
    internal string Password => PostfachModel.UserPassword;
    internal int Serverport => PostfachModel.ServerPort;
    internal Protocol SelectedProtocol => PostfachModel.Protocol;
    /// <summary>
    /// Null for outgoing channels.
    /// </summary>
    internal StatusKey StatusToUpdateOnNewMailsTo => (PostfachModel as EmailEingangskanalModel)?.StatusNeueNachricht;
    internal string Username => PostfachModel.Username;
    internal AuthentificationMode SelectedAuthentificationMode => PostfachModel.AuthentificationMode;

    internal void SetValidationError(List<PropertyError> errors)
    {
        // Passes on only the Error text of each PropertyError.
        SetValidationError(errors.Select(x => x.Error));
    }

    internal void SetValidationError(IEnumerable<string> errors)
    {
        // Set even when the error list is empty.
        HasValidationErrors = true;

        // A null tooltip starts an empty list; otherwise its lines are kept and the new errors
        // appended. For example, tooltip "A" plus errors "B" and "C" gives A, B and C on three
        // lines.
        var tooltipParts = ValidationErrorsTooltip?.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToList() ?? [];
        tooltipParts.AddRange(errors);

        ValidationErrorsTooltip = string.Join(Environment.NewLine, tooltipParts);
    }

    /// <summary>
    /// Clears both flag and tooltip, so the next SetValidationError starts from an empty list.
    /// </summary>
    internal void ResetValidationResult()
    {
        HasValidationErrors = false;
        ValidationErrorsTooltip = null;
    }

    /// <summary>
    /// Model edits to the name raise nothing on this row; calling this makes the Name column
    /// re-read it.
    /// </summary>
    internal void RefreshName()
    {
        RaisePropertyChanged(nameof(Name));
    }

    /// <summary>
    /// Same for the protocol column, whose text is derived from the model's Protocol on each read.
    /// </summary>
    internal void RefreshProtocol()
    {
        RaisePropertyChanged(nameof(ProtocolDisplayString));
    }
}
