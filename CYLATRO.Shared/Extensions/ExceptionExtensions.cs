namespace CYLATRO.Shared.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The exception itself followed by all its inner exceptions, depth first; every inner
        /// exception of an <see cref="AggregateException"/> is walked.
        /// </summary>
        public static IEnumerable<Exception> FlattenInnerExceptions(this Exception exception)
        {
            if (exception is null)
                yield break;

            yield return exception;

            var inner = exception is AggregateException aggregate
                            ? aggregate.InnerExceptions
                            : (IEnumerable<Exception>) (exception.InnerException is null ? Array.Empty<Exception>() : new[] { exception.InnerException });

            foreach (var child in inner)
            foreach (var flattened in child.FlattenInnerExceptions())
                yield return flattened;
        }
    }
}
