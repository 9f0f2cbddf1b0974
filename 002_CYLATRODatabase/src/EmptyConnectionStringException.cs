using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace CYLATRO.Database
{
    /// <summary>
    /// Ein relevanter Fehler wird hierdurch signalisiert und entsprechend behandelt.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EmptyConnectionStringException : Exception
    {
        /// <summary>
        /// Meldung: ConnectionString-Eigenschaft ist leer.
        /// </summary>
        public const string ConnectionStringEmptyMessage = "Die ConnectionString-Eigenschaft wurde nicht initialisiert.";

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EmptyConnectionStringException"/>-Klasse.
        /// </summary>
        public EmptyConnectionStringException()
            : base(ConnectionStringEmptyMessage)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EmptyConnectionStringException"/>-Klasse.
        /// </summary>
        protected EmptyConnectionStringException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
