/*
 * Settable bank connection implementing IBankkontoverbindung; all six fields are plain strings,
 * and nothing here checks IBAN, BIC or bank code.
 */
namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

public class BankkontoverbindungDto : IBankkontoverbindung
{
    public string Inhaber { get; set; }

    public string BankName { get; set; }

    public string KontoNr { get; set; }

    public string BLZ { get; set; }

    public string IBAN { get; set; }

    public string BIC { get; set; }
}
