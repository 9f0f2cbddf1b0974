namespace CYLATRO.Shared.Exceptions
{
    /// <summary>
    /// An error the user can solve himself: a short title, a message telling what to do and a link to a guide.
    /// </summary>
    public class SolvableException : Exception
    {
        public SolvableException(string title, string message, string helpUrl)
            : base(message)
        {
            Title = title;
            HelpUrl = helpUrl;
        }

        public string Title { get; }

        public string HelpUrl { get; }
    }
}
