namespace CYLATRO.Shared.Threading
{
    /// <summary>
    /// The UI platform of the running program (its dispatcher); the start hands in the WPF one.
    /// </summary>
    public interface IPlatformProvider
    {
        /// <summary>
        /// Runs the action on the UI thread and returns when it is done.
        /// </summary>
        void OnUIThread(Action action);
    }
}
