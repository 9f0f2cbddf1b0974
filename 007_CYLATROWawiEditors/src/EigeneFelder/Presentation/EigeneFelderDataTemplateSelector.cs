/*
 * Picks the WPF data template for each custom-field row according to its FeldTyp, with one
 * settable template property per kind of field.
 */
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

public sealed class EigeneFelderDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate? TextFeldLangTemplate { get; set; }

    public DataTemplate? TextFeldKurzTemplate { get; set; }

    public DataTemplate? DateTimeFeldTemplate { get; set; }

    public DataTemplate? PriceFeldTemplate { get; set; }

    public DataTemplate? CountryFeldTemplate { get; set; }

    public DataTemplate? PhoneFeldTemplate { get; set; }

    public DataTemplate? MailFeldTemplate { get; set; }

    public DataTemplate? UrlFeldTemplate { get; set; }

    public DataTemplate? ValueListFeldTemplate { get; set; }

    public DataTemplate? BooleanFeldTemplate { get; set; }

    public DataTemplate? DecimalFeldTemplate { get; set; }

    public DataTemplate? IntegerFeldTemplate { get; set; }

    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
    {
        // Items that are not field view models fall back to the base selector.
        if (item is EigenesFeldViewModel feldViewModel)
        {
            return SelectTemplateByFeldTyp(feldViewModel.FeldTyp);
        }

        return base.SelectTemplate(item, container);
    }

    private DataTemplate? SelectTemplateByFeldTyp(FeldTyp feldTyp)
    {
        // Standard and TextLang share the long-text template. A template property left unset
        // yields null. Any FeldTyp outside the listed values throws ArgumentOutOfRangeException,
        // so a new enum member needs a case here.
        return feldTyp switch
        {
            FeldTyp.Standard => TextFeldLangTemplate,
            FeldTyp.Integer => IntegerFeldTemplate,
            FeldTyp.Decimal => DecimalFeldTemplate,
            FeldTyp.TextLang => TextFeldLangTemplate,
            FeldTyp.Boolean => BooleanFeldTemplate,
            FeldTyp.ValueList => ValueListFeldTemplate,
            FeldTyp.Url => UrlFeldTemplate,
            FeldTyp.Email => MailFeldTemplate,
            FeldTyp.Phone => PhoneFeldTemplate,
            FeldTyp.Country => CountryFeldTemplate,
            FeldTyp.Price => PriceFeldTemplate,
            FeldTyp.DateTime => DateTimeFeldTemplate,
            FeldTyp.TextKurz => TextFeldKurzTemplate,
            _ => throw new ArgumentOutOfRangeException(),
        };
    }
}
