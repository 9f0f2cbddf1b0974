namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

/// <summary>
/// One bank connection: IBAN/BIC or account number with bank code.
/// </summary>
public interface IBankkontoverbindung
{
    string Inhaber { get; set; }

    string BankName { get; set; }

    string KontoNr { get; set; }

    string BLZ { get; set; }

    string IBAN { get; set; }

    string BIC { get; set; }
}
