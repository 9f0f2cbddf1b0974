using System.Collections.Generic;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Gibt an, welchen Spaltentyp ein Property in einer Datenbank repräsentiert
    /// </summary>
    public enum DatabaseColumnType
    {
        /// <summary>
        /// Property hat keine Datenbank-Entsprechung
        /// </summary>
        None,
        /// <summary>
        /// Normales Datenbankfeld
        /// </summary>
        Default,
        /// <summary>
        /// Der Primary Key des ChangeTrackingObjects
        /// </summary>
        PrimaryKey,
        /// <summary>
        /// Eine Identity, für die Zuweisungstabellen benötigt werden
        /// </summary>
        Identity,
        /// <summary>
        /// Wert, der Typ prüft, an den das Objekt gebunden ist.
        /// </summary>
        TpkColumn
    }

    /// <summary>
    /// Bietet die Möglichkeit für Persistenz-BLLs <see cref="ChangeTrackingObject"/>s zu laden und zu speichern.
    /// </summary>
    public interface IChangeTrackingObject
    {
        /// <summary>
        /// Gibt alle Eigenschaften zurück, die gegen den letzten Datenbankstand verändert worden sind.
        /// </summary>
        /// <returns>Auflistung der veränderten Eigenschaften</returns>
        IEnumerable<IPropertyInfo> GetDirtyProperties();

        /// <summary>
        /// Markiert den Datenstand als nicht verändert.
        /// </summary>
        void MarkClean();

        /// <summary>
        /// Gibt an, ob der Datensatz verändert worden ist. In abgeleiteten Klassen muss die Methode überschrieben werden, wenn andere Objekte geändert werden, die jedoch zum Objekt gehören.
        /// </summary>
        /// <returns><c>true</c>, wenn die Daten verändert worden sind, ansonsten <c>false</c></returns>
        bool IsDirty();
    }

    /// <summary>
    /// Diese Schnittstelle stellt Ereignisse für Veränderungshooks eines <see cref="IChangeTrackingObject"/> bereit.
    /// </summary>
    public interface IHookableObject
    {
        /// <summary>
        /// Aktiviert die Datensatz-Hooks.
        /// </summary>
        void EnableHooks();

        /// <summary>
        /// Deaktiviert die Datensatz-Hooks.
        /// </summary>
        void DisableHooks();
    }

    /// <summary>
    /// Interface for objects that provide a ChangablePropertyChanged event. This will always fire before the normal notify property changed and give you a chance to revert your changes.
    /// </summary>
    public interface IInterceptablePropertyChanged
    {
        /// <summary>
        /// This event will always fire before the normal notify property changed and gives you a chance to revert your changes.
        /// </summary>
        event System.EventHandler<InterceptablePropertyChangedEventArgs> InterceptablePropertyChanged;
    }

    /// <summary>
    /// Interface for objects that provide a ChangingPropertyChanged event. This will fire before any field is set to notify subscribers of upcoming changes that can be reverted. (Unfortunately this notifiy event cannot revert changes.)
    /// </summary>
    public interface IInterceptablePropertyChanging
    {
        /// <summary>
        /// This event will fire before any field is set to notify subscribers of upcoming changes that can be reverted. (Unfortunately this notifiy event cannot revert changes.)
        /// </summary>
        event System.EventHandler<InterceptablePropertyChangingEventArgs> InterceptablePropertyChanging;
    }

    /// <inheritdoc />
    public interface ILockableObject
    {
        /// <summary>
        /// Zeigt den Lock-Status des Objekts an.
        /// </summary>
        /// <returns>True, wenn auf dem Objekt das Lock-Flag gesetzt ist, ansonsten False.</returns>
        bool IsReadOnly();
    }

    /// <summary>
    /// Reflektierbares Objekt, das dazu in der Lage ist, Eigenschaften zur Laufzeit anzuzeigen
    /// </summary>
    public interface IReflectableObject
    {
        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und gibt deren Wert zurück, falls vorhanden.
        /// </summary>
        /// <param name="propertyName">gesuchter Eigenschaftsname</param>
        /// <param name="value">Wert der Eigenschaft oder <c>null</c>, wenn Eigenschaft nicht gefunden worden ist</param>
        /// <returns><c>true</c>, wenn Eigenschaft gefunden worden ist, ansonsten <c>false</c></returns>
        bool TryGetValue(string propertyName, out object value);

        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und gibt deren Wert zurück.
        /// </summary>
        /// <param name="propertyName">gesuchter Eigenschaftsname</param>
        /// <returns>Wert der Eigenschaft oder <c>null</c>, wenn Eigenschaft nicht gefunden worden ist</returns>
        object GetValue(string propertyName);

        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und gibt deren Wert zurück, falls vorhanden.
        /// </summary>
        /// <param name="propertyName">Name der zu setzenden Eigenschaft</param>
        /// <param name="value">Einzusetzender Wert</param>
        /// <returns><c>true</c>, wenn Eigenschaft gefunden worden ist, ansonsten <c>false</c></returns>
        bool TrySetValue(string propertyName, object value);
        
        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und weist den übergebenen Wert zu. Falls die Eigenschaft nicht vorhanden ist, wird eine Exception geworfen.
        /// </summary>
        /// <param name="propertyName">Name der zu setzenden Eigenschaft</param>
        /// <param name="value">Einzusetzender Wert</param>
        void SetValue(string propertyName, object value);

        /// <summary>
        /// Gibt eine Auflistung der durch das Objekt zur Verfügung gestellten Eigenschaften zurück.
        /// </summary>
        /// <returns>Auflistung der zur Verfügung gestellten Eigenschaften als <see cref="IPropertyInfo"/>-Objekte</returns>
        IEnumerable<IPropertyInfo> GetProperties();

        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird.
        /// </summary>
        /// <param name="propertyName">gesuchter Name der Eigenschaft</param>
        /// <returns>Gefundenes <see cref="IPropertyInfo"/> oder <c>null</c>, wenn nicht gefunden</returns>
        IPropertyInfo GetProperty(string propertyName);
    }

    /// <summary>
    /// Objekt, das dazu in der Lage ist, virtuelle Eigenschaften zu verwalten.
    /// </summary>
    /// <remarks>
    /// Dieses Interface erbt nicht von IReflectableObject, da der Indexer [key] bereits den Wert zurückgibt, der nicht geändert werden darf.
    /// Di der Indexer nicht als Extension Method nachimplementiert werden kann, muss das Interface gebrochen werden.
    /// </remarks>
    /// <remarks>
    /// Die Methoden aus IReflectableObject sind auf Grund der Referenztreue auch in diesem Interface enthalten, um den Zugriff auf die Properties mit und ohne Datenbankebene zu vereinheitlichen.
    /// </remarks>
    public interface IVirtualPropertiesObject
    {
        /// <summary>
        /// Setzt feste (nichtveränderbare) Eigenschaften, die stets bei der Abfrage nach Eigenschaften zurückgeliefert werden.
        /// </summary>
        /// <param name="names">Auflistung der Namen der festen Eigenschaften. Diese müssen case-insensitiv eindeutig sein, d.h. 2 Eigenschaften gleichen Namens, die sich durch Schreibweise eindeutig unterscheiden, machen den Fall ziemlich kompliziert. Dieser Fall wird nicht hier gelöst.</param>
        void SetFixedProperties(string[] names);
        
        /// <summary>
        /// Sucht eine Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und weist den übergebenen Wert zu. Die gefundene Eigenschaft muss schreibbar sein.
        /// </summary>
        /// <param name="propertyName">Name der zu setzenden Eigenschaft</param>
        /// <param name="value">Einzusetzender Wert</param>
        void UpdateValue(string propertyName, object value);

        /// <summary>
        /// Sucht eine virtuelle Eigenschaft im Objekt, die insensitiv nach Namen geliefert wird und löscht diese.
        /// </summary>
        /// <param name="propertyName">gesuchter Eigenschaftsname</param>
        void DeleteValue(string propertyName);
        /// <inheritdoc />
        bool TryGetValue(string propertyName, out object value);
        /// <inheritdoc />
        object GetValue(string propertyName);
        /// <inheritdoc />
        bool TrySetValue(string propertyName, object value);
        /// <inheritdoc />
        void SetValue(string propertyName, object value);
        /// <inheritdoc />
        IEnumerable<IPropertyInfo> GetProperties();
        /// <inheritdoc />
        IPropertyInfo GetProperty(string propertyName);
    }

    /// <summary>
    /// Gibt an, welche Eigenschaftstypen insgesamt enthalten sein sollen.
    /// </summary>
    [System.Flags]
    public enum PropertyTypes
    {
        /// <summary>
        /// Es werden keine Eigenschaften benötigt.
        /// </summary>
        None = 0,
        /// <summary>
        /// Interne <see cref="PropertyInfo"/>-Eigenschaften
        /// </summary>
        RealProperties = 1,
        /// <summary>
        /// Virtuelle Eigenschaften <see cref="OwnProperty"/>
        /// </summary>
        VirtualProperties = 2,
        /// <summary>
        /// Beide Eigenschaften
        /// </summary>
        All = RealProperties + VirtualProperties
    }
}
