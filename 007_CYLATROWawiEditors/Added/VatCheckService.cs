/*
 * Sends a confirmation request for the own VAT id and the customer's VAT id, along with the
 * customer's company name and address. It reads the answer and turns it into a status for the VAT
 * id, a status for the address and a German message. CheckBzStAsync makes the call and, for a
 * customer key above 0, saves the outcome through the injected gateway. ParseAnswer and MapAnswer
 * are static and need no network.
 */
using System.Globalization;
using System.Net.Http;
using System.Xml.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;

namespace CYLATRO.Wawi.Editors.Services;

/// <summary>
/// Client of the federal tax office's VAT id confirmation (eVatR): a GET request to
/// "evatrRPC" below the address in the setting BzStServiceUrl, answered with a list of key/value
/// pairs in XML (ErrorCode, Erg_Name, Erg_Ort, Erg_PLZ, Erg_Str, Datum, Uhrzeit, …). The outcome of a
/// request that was answered is stored for the customer.
/// </summary>
internal class VatCheckService : IVatCheckService
{
    /// <summary>
    /// One client shared by all instances and calls. A request that runs longer than 30 seconds
    /// ends in a TaskCanceledException thrown out of CheckBzStAsync.
    /// </summary>
    private static readonly HttpClient HttpClient = new() { Timeout = TimeSpan.FromSeconds(30) };

    /// <summary>
    /// German message per ErrorCode. A code not listed here gets the unknown-answer line in
    /// MapAnswer, which names the code.
    /// </summary>
    private static readonly Dictionary<string, string> ErrorTexts = new()
    {
        ["200"] = "Die angefragte USt-IdNr. ist gültig.",
        ["201"] = "Die angefragte USt-IdNr. ist ungültig.",
        ["202"] = "Die angefragte USt-IdNr. ist ungültig. Sie ist nicht in der Unternehmerdatei des Mitgliedstaates registriert.",
        ["203"] = "Die angefragte USt-IdNr. ist ungültig. Sie ist erst ab dem genannten Datum gültig.",
        ["204"] = "Die angefragte USt-IdNr. ist ungültig. Sie war nur im genannten Zeitraum gültig.",
        ["205"] = "Der Mitgliedstaat kann die Anfrage derzeit nicht beantworten.",
        ["206"] = "Die eigene deutsche USt-IdNr. ist ungültig.",
        ["209"] = "Die angefragte USt-IdNr. entspricht nicht dem Aufbau des Mitgliedstaates.",
        ["210"] = "Die Prüfziffer der angefragten USt-IdNr. ist falsch.",
        ["211"] = "Die angefragte USt-IdNr. enthält unzulässige Zeichen.",
        ["212"] = "Die angefragte USt-IdNr. hat ein ungültiges Länderkennzeichen.",
        ["215"] = "Die Anfrage enthält nicht alle nötigen Angaben.",
        ["999"] = "Die Anfrage kann derzeit nicht bearbeitet werden."
    };

    /// <summary>
    /// Text per address comparison code. A code not listed here is shown as the raw code.
    /// </summary>
    private static readonly Dictionary<string, string> AddressResultTexts = new()
    {
        ["A"] = "stimmt überein",
        ["B"] = "stimmt nicht überein",
        ["C"] = "nicht angefragt",
        ["D"] = "vom Mitgliedstaat nicht mitgeteilt"
    };

    private readonly IUstIdValidationDataGateway _validationDataGateway;

    public VatCheckService(IUstIdValidationDataGateway validationDataGateway)
    {
        _validationDataGateway = validationDataGateway;
    }

    public async Task<VatCheckResult> CheckBzStAsync(string ustId, string kundeUstId, string firmenname, string ort,
        string plz, string strasse, int kKunde)
    {
        // Each value is trimmed and URL-escaped, and null becomes empty. For example, Ort "Bad
        // Homburg " becomes Ort=Bad%20Homburg.
        var query = string.Join("&", new[]
        {
            ("UstId_1", ustId), ("UstId_2", kundeUstId), ("Firmenname", firmenname), ("Ort", ort), ("PLZ", plz),
            ("Strasse", strasse)
        }.Select(x => $"{x.Item1}={Uri.EscapeDataString(x.Item2?.Trim() ?? string.Empty)}"));

        // The relative path is resolved against the configured address. Without a trailing slash
        // on that address, its last path segment is replaced by evatrRPC.
        var requestUri = new Uri(new Uri(Settings.Default.BzStServiceUrl), $"evatrRPC?{query}");
        using var response = await HttpClient.GetAsync(requestUri).ConfigureAwait(false);
        // A non-success HTTP status throws an HttpRequestException here, before anything is parsed
        // or saved.
        response.EnsureSuccessStatusCode();
        var answer = ParseAnswer(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

        var result = MapAnswer(answer);

        // Only an answered request is a result; a service that could not answer leaves no trace.
        if (kKunde > 0 && result.ResponseStatus != VatStatus.NoIntegration)
        {
            // Valid is the only outcome stored as a success. Invalid and format errors are stored
            // as failed checks. The stored VAT id is the customer's, trimmed, and the stored
            // address is the one that was sent, not the service's answer.
            _validationDataGateway.SaveVatValidation(new UstIdValidationDto
            {
                KundeKey = new KundeKey(kKunde),
                UstId = kundeUstId?.Trim(),
                ValidationSuccess = result.ResponseStatus == VatStatus.Valid,
                ValidationDate = DateTime.Now,
                ValidationData = new UstIdValidationDataDto { Firma = firmenname, Strasse = strasse, Plz = plz, Ort = ort }
            });
        }

        return result;
    }

    /// <summary>
    /// Reads the key/value pairs of the answer: each param holds an array of two strings.
    /// </summary>
    internal static IReadOnlyDictionary<string, string> ParseAnswer(string xml)
    {
        // Params without exactly two strings are skipped. When a key occurs twice, GroupBy with
        // First keeps its first value, where a plain ToDictionary would throw. Malformed XML
        // throws from XDocument.Parse.
        return XDocument.Parse(xml)
            .Descendants("param")
            .Select(param => param.Descendants("string").Select(x => x.Value).ToList())
            .Where(values => values.Count == 2)
            .GroupBy(values => values[0])
            .ToDictionary(group => group.Key, group => group.First()[1]);
    }

    internal static VatCheckResult MapAnswer(IReadOnlyDictionary<string, string> answer)
    {
        // A missing ErrorCode becomes empty and maps to NoIntegration. So do 205, 206, 215, 999
        // and any code not listed below.
        var errorCode = answer.GetValueOrDefault("ErrorCode") ?? string.Empty;
        var status = errorCode switch
        {
            "200" => VatStatus.Valid,
            "201" or "202" or "203" or "204" => VatStatus.Invalid,
            "209" or "210" or "211" or "212" => VatStatus.AerroneousFormat,
            _ => VatStatus.NoIntegration
        };

        // Keeps only the fields the answer filled, in this fixed order, each labelled with its
        // German field name.
        var addressResults = new[] { ("Erg_Name", "Firmenname"), ("Erg_Str", "Straße"), ("Erg_PLZ", "PLZ"), ("Erg_Ort", "Ort") }
            .Select(x => (Label: x.Item2, Code: answer.GetValueOrDefault(x.Item1)?.Trim()))
            .Where(x => !string.IsNullOrEmpty(x.Code))
            .ToList();

        // Any mismatch makes the address invalid; it is valid when every requested field matched.
        var addressStatus = addressResults.Any(x => x.Code == "B") ? VatStatus.Invalid
            : addressResults.Any(x => x.Code == "A") && addressResults.All(x => x.Code is "A" or "C") ? VatStatus.Valid
            : VatStatus.NonApplicable;

        // The first line is always the ErrorCode text.
        var lines = new List<string>
        {
            ErrorTexts.GetValueOrDefault(errorCode, string.Format(CultureInfo.InvariantCulture, "Unbekannte Antwort (Fehlercode {0}).", errorCode))
        };
        lines.AddRange(addressResults.Select(x => $"{x.Label}: {AddressResultTexts.GetValueOrDefault(x.Code, x.Code)}"));
        // The date line is added only when Datum is present. A missing Uhrzeit leaves a trailing
        // space, which TrimEnd removes.
        if (answer.TryGetValue("Datum", out var datum))
        {
            lines.Add($"Abfrage vom {datum} {answer.GetValueOrDefault("Uhrzeit")}".TrimEnd());
        }

        // The lines are joined with the platform's newline.
        return new VatCheckResult
        {
            ResponseStatus = status,
            AddressValidStatus = addressStatus,
            StatusMessage = string.Join(Environment.NewLine, lines)
        };
    }
}
