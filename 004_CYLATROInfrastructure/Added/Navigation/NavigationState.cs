namespace CYLATRO.Infrastructure.Navigation
{
    public enum NavigationState
    {
        /// <summary>
        /// No result yet.
        /// </summary>
        None = 0,

        NavigationSuccessful,

        NavigationFailed,
    }
}
