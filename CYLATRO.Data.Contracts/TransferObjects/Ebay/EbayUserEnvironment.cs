namespace CYLATRO.Data.Contracts.TransferObjects.Ebay
{
    /// <summary>
    /// The marketplace environment an account works in; stored by member name (e.g. "Production").
    /// </summary>
    public enum EbayUserEnvironment
    {
        Production,
        Sandbox
    }
}
