/*
 * Code-behind for the ticket dialog view. Each time the data context changes, it casts the context
 * to CreateTicketViewModel, subscribes to its Closed event, and attaches one behavior to the rich
 * edit control. Editable content gets the autofocus behavior; otherwise it gets the read-only
 * message behavior. When the view model closes, the spell checker behavior is detached and the
 * control is disposed.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.RichEditControl;
using DevExpress.Xpf.SpellChecker;
using CYLATRO.Framework.UI.WPF.Behaviors.Extensions;

/// <summary>
///     Interaction logic for CreateTicketView.xaml.
/// </summary>
public partial class CreateTicketView : UserControl, IViewFor<CreateTicketViewModel>
{
    public CreateTicketView()
    {
        InitializeComponent();
        DataContextChanged += HandleCreateTicketViewDataContextChanged;
    }

    /// <summary>
    /// The new context must be a CreateTicketViewModel. Every data context change adds another
    /// Closed subscription and attaches another behavior.
    /// </summary>
    private void HandleCreateTicketViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var viewModel = (CreateTicketViewModel)DataContext;
        var inEditMode = viewModel.IsContentEditable;

        viewModel.Closed += CreateTicketViewModelOnClosed;

        if (inEditMode)
        {
            TicketMessageRichEditControl.AttachBehaviorToControl(new AutoFocusRichEditControlBehavior());

            return;
        }

        TicketMessageRichEditControl.AttachBehaviorToControl(new RichEditControlReadonlyMessageBehavior());
    }

    /// <summary>
    /// Removes the spell checker behavior before disposing the control. After this the control
    /// cannot be used again.
    /// </summary>
    private void CreateTicketViewModelOnClosed(object sender, System.EventArgs e)
    {
        TicketMessageRichEditControl.DetachBehaviorFromControl(typeof(RichEditSpellChecker));
        TicketMessageRichEditControl.Dispose();
    }
}
