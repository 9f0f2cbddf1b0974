using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Infrastructure.Shared;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Adressen;

/// <summary>
/// Defines the interface for the controller that manages an address editor dialog.
/// </summary>
public interface IAdresseEditorDialogController : IDialogController, IController, ICloseAware
{
    /// <summary>
    /// Gets the default configuration settings to be applied when creating a new window.
    /// </summary>
    WindowSettings DefaultWindowSettings { get; }

    /// <summary>
    /// Gets the command that confirms the current dialog action.
    /// </summary>
    IDialogCommandViewModel ConfirmCommand { get; }

    /// <summary>
    /// Gets the command view model representing the cancel action for the current dialog.
    /// </summary>
    IDialogCommandViewModel CancelCommand { get; }

    /// <summary>
    /// Retrieves the address currently being edited.
    /// </summary>
    ITypisierteAdresse GetCurrentAdresse();

    /// <summary>
    /// Initializes the editor with the specified address.
    /// </summary>
    /// <param name="adresse">The address to edit.</param>
    void InitAdresse(ITypisierteAdresse adresse);

    /// <summary>
    /// Initializes the editor for the specified customer.
    /// </summary>
    /// <param name="adresse">The key identifying the customer, or <c>null</c>.</param>
    void InitKundeKey(KundeKey? adresse);

    /// <summary>
    /// Initializes the display options for the address editor with the specified settings.
    /// </summary>
    /// <param name="options">The options that determine how addresses are presented and editable.</param>
    void InitDisplayOptions(AdresseEditorOptions options);
}
