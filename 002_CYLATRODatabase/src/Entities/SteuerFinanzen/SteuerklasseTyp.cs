/*
 * Tax class types whose display names come from the Display attributes; values follow declaration
 * order, from KeinTyp 0 to Zwischensatz 5.
 */
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.SteuerFinanzen
{
    public enum SteuerklasseTyp
    {
        /// <summary>
        /// KeinTyp is 0, so an unset field of this enum reads as KeinTyp.
        /// </summary>
        [Display(Name = "Kein Typ")]
        KeinTyp,
        [Display(Name = "Stark Ermäßigter Satz")]
        StarkErmaessigterSatz,
        [Display(Name = "Ermäßigter Satz Niedrig")]
        ErmaessigterSatzNiedrig,
        [Display(Name = "Ermäßigter Satz")]
        ErmaessigterSatz,
        [Display(Name = "Normaler Satz")]
        NormalerSatz,
        [Display(Name = "Zwischensatz")]
        Zwischensatz
    }
}
