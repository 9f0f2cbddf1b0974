namespace CYLATRO.Database.Entities.SteuerFinanzen
{
    using cylatroTools;

    public class SteuerklasseEntity : SteuerklasseEntityBase
    {
        /// <summary>
        /// Gibt an ob es sich bei diesem Datensatz um die Standard-Steuerklasse handelt
        /// <para>Feld: nStandard tinyint (0 = False, 1 = True)</para>
        /// </summary>
        public bool IstStandard
        {
            // A null Standard counts as not default, and only the value 1 counts as default; any
            // other stored byte reads as false.
            get { return (Standard ?? 0) == 1; }
            // Setting always writes 0 or 1, so a null stored value becomes 0 once assigned.
            set { Standard = (byte)(value ? 1 : 0); }
        }

        /// <summary>
        /// Plain cast: a Typ outside the defined enum values is not rejected.
        /// </summary>
        public SteuerklasseTyp TypEnum => (SteuerklasseTyp)Typ;

        public string TypName => EnumHelper.GetEnumDescription(TypEnum);
    }
}
