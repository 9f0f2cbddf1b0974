using System.Collections.Generic;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene Liste und prüft die enthaltenen Objekte über <see cref="IConstraintsComparer{T}"/> auf Constraintverletzungen.
    /// </summary>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public class ConstraintList<TList, T> : ConstraintListBase<TList, T>
        where TList : IList<T>
        where T : IInterceptablePropertyChanged, IConstraintsComparer<T>
    {
        /// <summary>
        /// Erzeugt eine neue Instanz der Liste.
        /// </summary>
        /// <param name="proxyList">Die gekapselte Liste</param>
        public ConstraintList(TList proxyList)
            : base(proxyList)
        {
        }

        /// <inheritdoc />
        protected override bool CheckConstraint(T item1, T item2)
        {
            // True means the pair may coexist. The same instance or equal entries never clash;
            // otherwise item1 decides. Through TryCheckConstraint, item1 is the existing entry and
            // item2 the candidate.
            return ReferenceEquals(item1, item2) || Equals(item1, item2) || !item1.ViolatesConstraint(item2);
        }
    }

    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene Liste und prüft die enthaltenen Objekte über <see cref="IConstraintsComparer{T}"/> auf Constraintverletzungen.
    /// </summary>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public class ConstraintList<T> : ConstraintList<IList<T>, T>
        where T : IInterceptablePropertyChanged, IConstraintsComparer<T>
    {
        /// <summary>
        /// Erzeugt eine neue Instanz der Liste.
        /// </summary>
        /// <param name="proxyList">Die gekapselte Liste</param>
        public ConstraintList(IList<T> proxyList)
            : base(proxyList)
        {
        }

    }
}
