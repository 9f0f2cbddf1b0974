namespace CYLATRO.Mvvm
{
    /// <summary>
    /// Thrown when a view or behaviour needs its data context (view model) and none is set.
    /// </summary>
    public sealed class DataContextNullException : InvalidOperationException
    {
        public DataContextNullException()
            : base("DataContext has not been set.")
        {
        }

        public DataContextNullException(string message)
            : base(message)
        {
        }
    }
}
