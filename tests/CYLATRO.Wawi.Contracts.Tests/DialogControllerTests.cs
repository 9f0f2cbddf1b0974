/*
 * Tests DialogController with a content controller that logs its lifecycle hooks: initialization,
 * closing and disposal reach the content once each and in order, a dialog button runs its command
 * only after its check passes, and confirming a button either closes the dialog and makes that
 * button the confirmed command or leaves it open. A small subclass exposes the protected
 * confirmation call so the test can confirm from code.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Contracts.Tests;

public class DialogControllerTests
{
    /// <summary>
    /// Each overridden hook appends a step, so Steps records which hooks ran and in what order.
    /// </summary>
    private sealed class Content : WawiContentControllerBase<object>
    {
        public List<string> Steps { get; } = new();

        protected override void OnInitialize() => Steps.Add("init");

        protected override Task OnInitializeAsync()
        {
            Steps.Add("init async");
            return Task.CompletedTask;
        }

        protected override void OnClosing() => Steps.Add("closing");

        protected override void Dispose(bool disposing) => Steps.Add("disposed");
    }

    private sealed class Dialog(Content content) : DialogController<Content>(content)
    {
        public void Confirm(IDialogCommandViewModel command) => ConfirmDialogWith(command, DialogConfirmationOptions.CloseWhenConfirmed);
    }

    [Fact]
    public async Task The_dialog_initializes_closes_and_disposes_its_content_once()
    {
        var content = new Content();
        var dialog = new Dialog(content);

        await dialog.InitializeAsync();
        // The second InitializeAsync call must not run the hooks again; the steps show each init
        // only once.
        await dialog.InitializeAsync();
        dialog.Close();
        dialog.Dispose();

        Assert.Equal(new[] { "init", "init async", "closing", "disposed" }, content.Steps);
    }

    /// <summary>
    /// A failing check neither runs the command nor confirms; a passing one runs it and closes the
    /// dialog unless openWindowAfterCall keeps it open, in which case ConfirmedCommand stays null.
    /// </summary>
    [Theory]
    [InlineData(true, false, 1, true)]
    [InlineData(true, true, 1, false)]
    [InlineData(false, false, 0, false)]
    public void A_button_runs_its_command_after_its_check_and_closes_the_dialog_unless_it_keeps_it_open(bool valid, bool keepOpen, int expectedRuns, bool expectedClose)
    {
        var dialog = new Dialog(new Content());
        var runs = 0;
        var save = DialogCommandViewModel.SaveCommand(new DelegateCommand(() => runs++, useCommandManager: false), () => valid, openWindowAfterCall: keepOpen);
        var closed = new List<IDialogCommandViewModel>();
        // Only confirmations that ask to close the window are collected.
        dialog.DialogConfirmed += (_, e) => { if (e.CloseWindow) closed.Add(e.Command); };

        var activated = dialog.ActivateCommand(save);

        Assert.Equal((valid, expectedRuns, expectedClose), (activated, runs, closed.Contains(save)));
        Assert.Equal(expectedClose ? save : null, dialog.ConfirmedCommand);
    }

    [Fact]
    public void Confirming_from_code_makes_the_button_the_result_and_cancel_is_the_close_command()
    {
        var dialog = new Dialog(new Content());
        var cancel = DialogCommandViewModel.CancelCommand();
        // The cast picks the constructor taking an ICommand for the null argument.
        var commit = new DialogCommandViewModel("Senden", (System.Windows.Input.ICommand)null);
        dialog.DialogCommands.AddRange(new IDialogCommandViewModel[] { commit, cancel });

        dialog.Confirm(commit);

        Assert.Same(commit, dialog.ConfirmedCommand);
        // CancelCommand carries DialogResult.Cancel, and once it is added to DialogCommands the
        // dialog exposes it as CloseCommand.
        Assert.Same(cancel, dialog.CloseCommand);
        Assert.Equal(DialogResult.Cancel, cancel.DialogResultOnActivation);
    }
}
