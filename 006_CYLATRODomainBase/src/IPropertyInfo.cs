using System;
using System.Data;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Beschreibt eine Eigenschaft eines reflektierbaren Objekts.
    /// </summary>
    public interface IPropertyInfo : IEquatable<IPropertyInfo>
    {
        /// <summary>
        /// Name der Eigenschaft
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Vollständiger Name der Eigenschaft
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Maximale Länge des Werts
        /// </summary>
        int MaxLength { get; }

        /// <summary>
        /// Typ der Eigenschaft
        /// </summary>
        Type PropertyType { get; }

        /// <summary>
        /// Gibt an, ob die Eigenschaft geschrieben werden kann.
        /// </summary>
        bool CanWrite { get; }

        /// <summary>
        /// Gibt an, ob die Eigenschaft einer Datenbankspalte zugeordnet ist.
        /// </summary>
        bool HasColumnMapping { get; }

        /// <summary>
        /// Gibt an, ob die Eigenschaft eine Identity ist.
        /// </summary>
        bool IsIdentity { get; }

        /// <summary>
        /// Art der Datenbankspalte (None ohne <see cref="DatabaseColumnAttribute"/>)
        /// </summary>
        DatabaseColumnType ColumnType { get; }

        /// <summary>
        /// SQL-Datentyp der Spalte
        /// </summary>
        SqlDbType ColumnDataType { get; }

        /// <summary>
        /// Übergeordnete Eigenschaft
        /// </summary>
        IPropertyInfo Parent { get; }

        /// <summary>
        /// Liest den Wert der Eigenschaft aus dem übergebenen Objekt.
        /// </summary>
        /// <param name="obj">Objekt, aus dem gelesen wird</param>
        /// <returns>Wert der Eigenschaft</returns>
        object GetValue(object obj);

        /// <summary>
        /// Setzt den Wert der Eigenschaft im übergebenen Objekt.
        /// </summary>
        /// <param name="obj">Objekt, in das geschrieben wird</param>
        /// <param name="value">Einzusetzender Wert</param>
        void SetValue(object obj, object value);

        /// <summary>
        /// Liefert ein benutzerdefiniertes Attribut der Eigenschaft.
        /// </summary>
        /// <typeparam name="T">Typ des Attributs</typeparam>
        /// <param name="inherit">Gibt an, ob geerbte Attribute berücksichtigt werden</param>
        /// <returns>Das gefundene Attribut</returns>
        T GetCustomAttribute<T>(bool inherit) where T : Attribute;
    }
}
