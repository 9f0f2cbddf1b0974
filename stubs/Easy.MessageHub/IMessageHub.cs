// Stand-in for the Easy.MessageHub package (not served by NuGet here): the members the program calls.
namespace Easy.MessageHub
{
    /// <summary>
    /// An in-process publish/subscribe hub: a message goes to every subscription whose message
    /// type it is assignable to.
    /// </summary>
    public interface IMessageHub : IDisposable
    {
        void RegisterGlobalHandler(Action<Type, object> onMessage);

        void RegisterGlobalErrorHandler(Action<Guid, Exception> onError);

        void Publish<T>(T message);

        Guid Subscribe<T>(Action<T> action);

        void Unsubscribe(Guid token);

        bool IsSubscribed(Guid token);

        void ClearSubscriptions();
    }
}
