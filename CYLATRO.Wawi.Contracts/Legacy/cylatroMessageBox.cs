using System.Windows.Forms;

namespace cylatroControlsBase
{
    /// <summary>
    /// The legacy controls library's message box: a Windows Forms message box with the program's name
    /// as caption.
    /// </summary>
    public static class cylatroMessageBox
    {
        public const string Caption = "CYLATRO Wawi";

        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, Caption, buttons, icon, defaultButton);
        }
    }
}
