using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    /// <summary>
    /// ViewModel für die Hiearchichen Labels
    /// </summary>
    public class EditLabelViewModel : WawiViewModelBase
    {
        private Color _color;

        private string _displayText;

        /// <summary>
        /// Holds a label key identifier, such as NoParent when the label has no parent.
        /// </summary>
        private int _parentKey;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EditLabelViewModel"/>-Klasse.
        /// </summary>
        public EditLabelViewModel(string text, Color color, int parentKey)
        {
            this.DisplayText = text;
            this.Color = color;
            this.ParentKey = parentKey;

            // The rule gets the starting text, so a label can keep its own unchanged name without
            // counting as a duplicate.
            this.Validator.ValidationRules.Add(new LabelNameValidationRule(text));
        }

        /// <summary>
        /// Gets the parent key.
        /// </summary>
        /// <value>
        /// The parent key.
        /// </value>
        public int ParentKey
        {
            get => this._parentKey;
            set => this.SetField(ref this._parentKey, value);
        }

        /// <summary>
        /// Gets the display text.
        /// </summary>
        /// <value>
        /// The display text.
        /// </value>
        public string DisplayText
        {
            get => this._displayText;
            set => this.SetField(ref this._displayText, value);
        }

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public Color Color
        {
            get => this._color;
            set => this.SetField(ref this._color, value);
        }

    }
}
