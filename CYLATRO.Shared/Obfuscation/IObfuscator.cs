namespace CYLATRO.Shared.Obfuscation
{
    /// <summary>
    /// A reversible encoding of values stored in the database (Deobfuscate(Obfuscate(x)) == x).
    /// </summary>
    public interface IObfuscator
    {
        string Obfuscate(string value);

        string Deobfuscate(string value);

        byte[] Obfuscate(byte[] value);

        byte[] Deobfuscate(byte[] value);
    }
}
