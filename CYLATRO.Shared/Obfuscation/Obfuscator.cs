namespace CYLATRO.Shared.Obfuscation
{
    /// <summary>Static access to the <see cref="DefaultObfuscator"/> (stored mailbox passwords).</summary>
    public static class Obfuscator
    {
        public static string Obfuscate(string value) => DefaultObfuscator.Instance.Obfuscate(value);

        public static string Deobfuscate(string value) => DefaultObfuscator.Instance.Deobfuscate(value);
    }
}
