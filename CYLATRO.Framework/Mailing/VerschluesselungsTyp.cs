namespace CYLATRO.Mailing
{
    /// <summary>
    /// Transport security of a mail connection. The "Fake" modes connect the same way but skip the certificate
    /// revocation check and allow only TLS 1.1/1.2.
    /// </summary>
    public enum VerschluesselungsTyp
    {
        Keine = 0,
        SSL = 1,
        FakeSSL = 2,
        Starttls = 3,
        FakeStarttls = 4,
    }

    public static class VerschluesselungsTypExtensions
    {
        /// <summary>True for the modes that speak TLS from the first byte (implicit SSL).</summary>
        public static bool IsSsl(this VerschluesselungsTyp verschluesselungsTyp) =>
            verschluesselungsTyp == VerschluesselungsTyp.SSL || verschluesselungsTyp == VerschluesselungsTyp.FakeSSL;
    }
}
