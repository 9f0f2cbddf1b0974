namespace CYLATRO.Shared.Threading
{
    /// <summary>
    /// Holds the platform provider set by the bootstrapper.
    /// </summary>
    public static class Platform
    {
        public static IPlatformProvider CurrentPlatformProvider { get; set; }
    }
}
