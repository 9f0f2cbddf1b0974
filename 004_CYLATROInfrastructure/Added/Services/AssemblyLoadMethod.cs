namespace CYLATRO.Infrastructure.Services
{
    /// <summary>
    /// How <see cref="IAssemblyService.LoadAssembly"/> loads a file.
    /// </summary>
    public enum AssemblyLoadMethod
    {
        LoadFrom,
        LoadFile,
    }
}
