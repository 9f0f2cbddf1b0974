namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

/// <summary>
/// What the address editor shows and allows; empty titles keep the editor's own.
/// </summary>
public class AdresseEditorOptions
{
    public string WindowTitle { get; set; }

    public string DialogTitle { get; set; }

    public string DialogSubTitle { get; set; }

    public bool AllowAddressTypeEditing { get; set; }

    public bool DisplayUmsatzsteuerId { get; set; }

    public bool DisplayGln { get; set; }

    public bool EnableLand { get; set; } = true;

    public bool EnableBundesland { get; set; } = true;
}
