/*
 * Builds one view model for each stored custom-field value whose key appears among the available
 * field definitions, copying definition data and the typed value into it. Values without a
 * matching definition are dropped. The output keeps the order of the stored values, not
 * Sortierung.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal static class EigeneFelderMapper
{
    internal static IList<EigenesFeldViewModel> MapToViewModel<TFeld>(IReadOnlyList<TFeld> feldWerte,
        IList<EigenesFeldMetadata> availableFelder,
        IList<string> laenderList,
        EditInHtmlEditorCommand editInHtmlEditorCommand,
        NavigateToUrlCommand navigateToUrlCommand)
        where TFeld : IEigenesFeld
    {
        var eigeneFelder = new List<EigenesFeldViewModel>();
        // A lookup tolerates duplicate keys among the definitions; for a duplicate key only the
        // first definition is used below.
        var lookupAvailableFelder = availableFelder.ToLookup(x => x.FeldKey, v => v);
        foreach (var feldWert in feldWerte)
        {
            if (lookupAvailableFelder.Contains(feldWert.EigenesFeldKey))
            {
                var eigenesFeld = lookupAvailableFelder[feldWert.EigenesFeldKey].First();
                // Country fields take their choices from the shared country list instead of the
                // definition's own values.
                var availableValues = eigenesFeld.FeldTyp != FeldTyp.Country
                    ? eigenesFeld.AvailableValues.ToList()
                    : laenderList;

                // Boolean fields keep their flag in IntegerValue. For them the integer slot is set
                // to 0 and FeldValueBoolean is true for any non-zero value, for example 2 gives
                // true and null gives false. For every other type FeldValueBoolean is false, not
                // null.
                eigeneFelder.Add(new EigenesFeldViewModel(eigenesFeld.FeldKey, eigenesFeld.FeldName,
                        eigenesFeld.Gruppe, eigenesFeld.FeldTyp, availableValues, editInHtmlEditorCommand,
                        eigenesFeld.IsRequired, navigateToUrlCommand)
                    {
                        Sortierung = eigenesFeld.Sortierung,
                        FeldValueString = feldWert.StringValue,
                        FeldValueDateTime = feldWert.DateTimeValue,
                        FeldValueDecimal = feldWert.DecimalValue,
                        FeldValueInteger = eigenesFeld.FeldTyp != FeldTyp.Boolean
                            ? feldWert?.IntegerValue
                            : 0,
                        FeldValueBoolean = eigenesFeld.FeldTyp == FeldTyp.Boolean &&
                            feldWert.IntegerValue.HasValue &&
                            feldWert.IntegerValue.Value != 0
                    });
            }
        }

        return eigeneFelder;
    }
}
