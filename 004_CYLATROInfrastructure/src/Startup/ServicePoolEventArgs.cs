namespace CYLATRO.Infrastructure.Startup
{
  using System;
  using CYLATRO.Infrastructure.Ioc;

  /// <summary>
  /// EventArg for raising event after service pool must have been instantiated.
  /// </summary>
  public sealed class ServicePoolEventArgs: EventArgs
  {
    /// <summary>
    /// Only a reference is held; the pool stays the live container, so changes made through it by
    /// handlers affect the bootstrapper.
    /// </summary>
    private readonly IServicePool servicePool;

    /// <summary>
    /// Initializes a new instance of the <see cref="ServicePoolEventArgs"/> class.
    /// </summary>
    /// <param name="servicePool">Current <see cref="IServicePool"/> instance.</param>
    public ServicePoolEventArgs(IServicePool servicePool)
    {
      this.servicePool = servicePool;
    }

    /// <summary>
    /// Gets the <see cref="IServicePool"/> instance that is actually holding all specific service mappings.
    /// </summary>
    public IServicePool ServicePool { get { return this.servicePool; } }
  }
}
