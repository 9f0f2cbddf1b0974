/*
 * Code-behind of the edit view for one predefined answer; it only loads the XAML.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton.EditPredefinedAnswer;

public partial class EditPredefinedAnswerView : UserControl, IViewFor<PredefinedAnswerViewModel>
{
    public EditPredefinedAnswerView()
    {
        InitializeComponent();
    }
}
