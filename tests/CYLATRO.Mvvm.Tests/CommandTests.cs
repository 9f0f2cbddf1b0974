/*
 * Tests the command base classes: a typed command over int, an async command that waits on a
 * TaskCompletionSource so a test can keep it running, and AsyncCommand built from a delegate. The
 * tests check parameter handling through ICommand, the enabled state and CanExecuteChanged events
 * while an async run is pending, and that a failing run does not throw into the caller.
 */
using System.Windows.Input;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Mvvm.Tests;

public class CommandTests
{
    private sealed class Add : CommandBase<int>
    {
        public int Sum { get; private set; }

        public override bool CanExecute(int parameter) => parameter > 0;

        public override void Execute(int parameter) => Sum += parameter;
    }

    private sealed class Slow(bool allowMultipleCalls, TaskCompletionSource release) : AsyncCommandBase<string>(allowMultipleCalls)
    {
        public override Task ExecuteAsync(string parameter, CancellationToken cancellationToken = default) => release.Task;
    }

    [Fact]
    public void A_typed_command_runs_with_its_parameter_and_treats_another_type_as_default()
    {
        var command = new Add();
        ICommand bound = command;

        bound.Execute(3);
        // A string is not an int, so the parameter is treated as default(int), which is 0 and
        // fails CanExecute's check for a positive value.
        var canRunWithText = bound.CanExecute("3");

        Assert.Equal((3, false, true), (command.Sum, canRunWithText, bound.CanExecute(2)));
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public async Task An_async_command_is_disabled_while_it_runs_unless_several_runs_are_allowed(bool allowMultipleCalls, bool enabledWhileRunning)
    {
        var release = new TaskCompletionSource();
        var command = new Slow(allowMultipleCalls, release);
        var changes = 0;
        command.CanExecuteChanged += (_, _) => changes++;

        // The run stays pending until release completes, so CanExecute is read while the command
        // is still running.
        var run = command.RunAsync("x");
        var whileRunning = ((ICommand)command).CanExecute("x");
        release.SetResult();
        await run;

        // In both modes two CanExecuteChanged events are raised around the run, and the command is
        // enabled again once the run has finished.
        Assert.Equal((enabledWhileRunning, true, 2), (whileRunning, ((ICommand)command).CanExecute("x"), changes));
    }

    [Fact]
    public async Task A_failing_async_command_does_not_take_the_caller_down_and_can_run_again()
    {
        var runs = 0;
        var command = new AsyncCommand(() => ++runs == 1 ? throw new InvalidOperationException() : Task.CompletedTask);

        // The first run throws, yet awaiting RunAsync still completes, and the second run goes
        // ahead.
        await command.RunAsync(null);
        await command.RunAsync(null);

        Assert.Equal(2, runs);
    }
}
