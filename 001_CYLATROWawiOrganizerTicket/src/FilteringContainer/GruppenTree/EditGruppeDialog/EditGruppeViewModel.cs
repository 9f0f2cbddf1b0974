/*
 * Editable group data (key, parent key, name and color) that raises change notifications through
 * SetField, plus the validation rule that checks the name. The rule rejects a blank name and asks
 * GruppeService whether the name is free for this group's key.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog
{
    using System.Windows.Media;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Mvvm.Validation;
    using CYLATRO.Mvvm.ViewModels;

    public class EditGruppeViewModel : DeprecatedViewModelBase
    {
        private Color _color;
        private string _displayText;
        private LabelKey _parentKey;
        private LabelKey _key;

        public EditGruppeViewModel(LabelKey key, string text, Color color, LabelKey parentKey)
        {
            Key = key;
            DisplayText = text;
            Color = color;
            ParentKey = parentKey;
            // Each view model registers its own rule instance, and with it its own GruppeService.
            Validator.AddValidationRule(new EditGruppeViewModelNameValidationRule());
        }

        public LabelKey Key
        {
            get => _key;
            set => SetField(ref _key, value);
        }

        public LabelKey ParentKey 
        {
            get => _parentKey; 
            set => SetField(ref _parentKey, value); 
        }

        public string DisplayText
        {
            get => _displayText;
            set => SetField(ref _displayText, value);
        }

        public Color Color
        {
            get => _color;
            set => SetField(ref _color, value);
        }
    }

    internal sealed class EditGruppeViewModelNameValidationRule : ValidationRuleBase<EditGruppeViewModel>
    {
        private readonly Core.Domain.Gruppe.GruppeService _gruppeService;

        public EditGruppeViewModelNameValidationRule()
        {
            _gruppeService = new Core.Domain.Gruppe.GruppeService();
        }

        public override string ValidateProperty(EditGruppeViewModel validationObject, string propertyName)
        {
            // Only DisplayText is checked; for every other property name the rule returns NoError.
            if(propertyName.Equals(nameof(EditGruppeViewModel.DisplayText)))
            {
                if(string.IsNullOrWhiteSpace(validationObject.DisplayText))
                {
                    return Properties.Resources.GruppeErstellen_Validation_Fehler_NameDarfNichtLeerSein;
                }

                // The name is checked together with the group's own Key. A false result gives the
                // resource message with the name formatted in, so a taken name "Support" appears
                // in the text as "Support".
                if(_gruppeService.CheckGruppeNameAvailable(validationObject.DisplayText, validationObject.Key) == false)
                {
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.GruppeErstellen_Validation_Fehler_LabelnameExistiertBereits, validationObject.DisplayText);
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
