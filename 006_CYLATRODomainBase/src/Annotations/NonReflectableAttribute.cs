using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base.Annotations
{
    /// <summary>
    /// Mit diesem Attribut kann verhindert werden, dass eine Klasse oder Eigenschaft automatisch geladen wird.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class NonReflectableAttribute : Attribute
    {
        /// <summary>
        /// Singletoninstanz des Attributs, die nicht gesetzt ist.
        /// </summary>
        public static NonReflectableAttribute Default => defaultInstance;

        /// <summary>
        /// Created once with false, for use where an element carries no attribute.
        /// </summary>
        private static readonly NonReflectableAttribute defaultInstance = new NonReflectableAttribute(false);

        /// <summary>
        /// Ursprüngliche Bedeutung: Zeigt an, ob das attributierte Element vom NHibernate Reflektions-Mechanismus für Klassen gelesen wird. 
        /// Wird jetzt für die automatische Property-Suche im Modul LLContainers zum Ausschließen von Properties benutzt. [Stand: 11/2019]
        /// </summary>
        public bool IsNonReflectable { get; private set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NonReflectableAttribute"/>, die IsNonReflectable auf true setzt.
        /// </summary>
        public NonReflectableAttribute()
            : this(true)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NonReflectableAttribute"/>-Klasse und gibt einen Booleschen Wert an, der angibt, ob die Person ein NonReflectable ist.
        /// </summary>
        /// <param name="isNonReflectable">
        /// true, (true) um NonReflectable zu sein; sonst false (false).
        /// </param>
        public NonReflectableAttribute(bool isNonReflectable)
        {
            // The parameterless constructor passes true, so the bare attribute excludes the
            // element.
            IsNonReflectable = isNonReflectable;
        }
    }
}
