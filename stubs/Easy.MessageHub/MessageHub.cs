// Stand-in for the Easy.MessageHub package (not served by NuGet here): a small working hub.
namespace Easy.MessageHub
{
    /// <summary>
    /// Delivers synchronously on the publishing thread, in subscription order. A handler that
    /// throws is reported to the global error handler and the others still run; without an error
    /// handler the exception propagates to the publisher.
    /// </summary>
    public sealed class MessageHub : IMessageHub
    {
        private readonly object _sync = new object();
        private readonly List<(Guid Token, Type Type, Action<object> Handler)> _subscriptions = new();
        private Action<Type, object> _globalHandler;
        private Action<Guid, Exception> _globalErrorHandler;

        public void RegisterGlobalHandler(Action<Type, object> onMessage) => _globalHandler = onMessage ?? throw new ArgumentNullException(nameof(onMessage));

        public void RegisterGlobalErrorHandler(Action<Guid, Exception> onError) => _globalErrorHandler = onError ?? throw new ArgumentNullException(nameof(onError));

        public void Publish<T>(T message)
        {
            _globalHandler?.Invoke(typeof(T), message);

            (Guid Token, Type Type, Action<object> Handler)[] targets;
            lock (_sync)
                targets = _subscriptions.Where(s => s.Type.IsInstanceOfType(message)).ToArray();

            foreach (var target in targets)
            {
                try
                {
                    target.Handler(message);
                }
                catch (Exception e) when (_globalErrorHandler != null)
                {
                    _globalErrorHandler(target.Token, e);
                }
            }
        }

        public Guid Subscribe<T>(Action<T> action)
        {
            if (action is null)
                throw new ArgumentNullException(nameof(action));

            var token = Guid.NewGuid();
            lock (_sync)
                _subscriptions.Add((token, typeof(T), message => action((T) message)));
            return token;
        }

        public void Unsubscribe(Guid token)
        {
            lock (_sync)
                _subscriptions.RemoveAll(s => s.Token == token);
        }

        public bool IsSubscribed(Guid token)
        {
            lock (_sync)
                return _subscriptions.Any(s => s.Token == token);
        }

        public void ClearSubscriptions()
        {
            lock (_sync)
                _subscriptions.Clear();
        }

        public void Dispose()
        {
            ClearSubscriptions();
            _globalHandler = null;
            _globalErrorHandler = null;
        }
    }
}
