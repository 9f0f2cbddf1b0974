using System.Collections;
using System.Collections.Generic;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Allgemeine Schnittstelle für die Benutzung von Collection-Dekoratoren. 
    /// </summary>
    public interface IListDecorator
    {
        /// <summary>
        /// Die dekorierte Liste
        /// </summary>
        IList DecoratedList { get; }
        
    }

    /// <summary>
    /// Allgemeine Schnittstelle für die Benutzung von Collection-Dekoratoren. 
    /// </summary>
    /// <typeparam name="T">Enthaltener Typ der dekorierten Liste</typeparam>
    public interface IListDecorator<T>
    {
        /// <summary>
        /// Die dekorierte Liste
        /// </summary>
        IList<T> DecoratedList { get; }
    }

    /// <summary>
    /// Allgemeine Schnittstelle für die Benutzung von Collection-Dekoratoren. 
    /// </summary>
    /// <typeparam name="TList">Typ der enthaltenen Liste</typeparam>
    /// <typeparam name="T">Typ der enthaltenen Objekte</typeparam>
    public interface IListDecorator<out TList, T>
        where TList : IList<T>
    {
        /// <summary>
        /// Die dekorierte Liste
        /// </summary>
        TList DecoratedList { get; }
    }
}
