namespace CYLATRO.Wawi.Style.Controls.Iconic;

/// <summary>
/// The icons of the program's icon font that the modules show.
/// </summary>
public enum FontIcons
{
    AlertCircle,
    CloseButton,
    Error,
    HideFromMenu,
    Info,
    Note,
    OK,
    ShowFromMenu,
    SolidStateDriveAlert,
    UserSolid,
    VS2012HideLinkedItems,
    VS2012ShowLinkedItems,
}
