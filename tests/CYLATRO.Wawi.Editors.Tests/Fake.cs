using System.Reflection;

namespace CYLATRO.Wawi.Editors.Tests;

/// <summary>
/// An implementation of T that records its calls and answers them through a handler (default values
/// otherwise). Also compiled into the repricer tests.
/// </summary>
public class Fake<T> : DispatchProxy
    where T : class
{
    public List<(string Name, object[] Args)> Calls { get; } = new();

    private Func<string, object[], object> _handler;

    public static (T Object, Fake<T> Fake) Create(Func<string, object[], object> handler = null)
    {
        var proxy = Create<T, Fake<T>>();
        var fake = (Fake<T>)(object)proxy;
        fake._handler = handler;
        return (proxy, fake);
    }

    protected override object Invoke(MethodInfo method, object[] args)
    {
        Calls.Add((method.Name, args));
        var result = _handler?.Invoke(method.Name, args);
        if (result != null || method.ReturnType == typeof(void))
        {
            return result;
        }

        if (method.ReturnType == typeof(Task))
        {
            return Task.CompletedTask;
        }

        return method.ReturnType.IsValueType ? Activator.CreateInstance(method.ReturnType) : null;
    }
}
