/*
 * Code-behind for a WPF user control that only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    public partial class CommonPostfachEditView : UserControl
    {
        #region Constructor

        public CommonPostfachEditView()
        {
            InitializeComponent();
        }
        
        #endregion
    }
}
