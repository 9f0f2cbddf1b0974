namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Schnittstelle, die verschiedene Constraints (Datenbank, Propertychanging) miteinander vergleichen kann.
    /// </summary>
    /// <typeparam name="T">zu vergleichende Klasse</typeparam>
    public interface IConstraintsComparer<in T>
    {
        /// <summary>
        /// Überprüft, ob ein Constraint mit dem übergebenen Item verletzt wird.
        /// </summary>
        /// <returns>true, wenn der übergebene Eintrag einen Constraint verletzt</returns>
        bool ViolatesConstraint(T item);
    }
}
