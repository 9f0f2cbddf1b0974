namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain
{
    public enum PostfachTestResultState
    {
        Successful,
        Failed,
        Cancelled,
    }

    /// <summary>Outcome of testing a mailbox's connection.</summary>
    public sealed class PostfachTestResult
    {
        public PostfachTestResult(bool success, Exception exception, string message)
            : this(success ? PostfachTestResultState.Successful : PostfachTestResultState.Failed, exception, message)
        {
        }

        private PostfachTestResult(PostfachTestResultState state, Exception exception, string message)
        {
            State = state;
            Exception = exception;
            Message = message;
        }

        public PostfachTestResultState State { get; }

        public bool Success => State == PostfachTestResultState.Successful;

        public Exception Exception { get; }

        public string Message { get; }

        public static PostfachTestResult Successful() => new PostfachTestResult(PostfachTestResultState.Successful, null, null);

        public static PostfachTestResult NotSuccessful(Exception exception, string message) => new PostfachTestResult(PostfachTestResultState.Failed, exception, message);

        public static PostfachTestResult Cancelled() => new PostfachTestResult(PostfachTestResultState.Cancelled, null, null);
    }
}
