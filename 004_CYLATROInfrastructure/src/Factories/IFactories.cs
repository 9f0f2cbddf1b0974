/*
 * Contracts for the activator-based factory and the per-type runtime factory.
 */
namespace CYLATRO.Infrastructure.Factories;

public interface IActivatorFactory { T Create<T>(params object[] args); }
public interface IDynamicRuntimeFactory<out T> { T Create(params object[] args); }
