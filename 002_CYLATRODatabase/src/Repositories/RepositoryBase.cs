using System;
using System.Data;

namespace CYLATRO.Database.Repositories
{
	/// <summary>
	/// Basisklasse für die Kapselung von Entitäten im Sinne des Repository-Patterns
	/// </summary>
	public abstract class RepositoryBase : IDisposable
	{
		/// <summary>
		/// Speichert die zu verwendende Datenbank-Connection
		/// </summary>
		private readonly IDatabaseConnection _connection;

		/// <summary>
		/// Bestimmt, ob die Connection beim Verwerfen des Repositories ebenfalls verworfen wird
		/// </summary>
		private readonly bool _disposeConnection;

		#region Konstruktoren

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="factory">Zu verwendende Connection-Factory</param>
		protected RepositoryBase( DbConnectionFactory factory)
			: this(new DatabaseConnection(factory(), true), true)
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="connection">Zu verwendende ADO.NET-Connection</param>
		/// <param name="disposeConnection">Bestimmt, ob die ADO.NET-Connection verworfen wird, wenn die Datenbank-Connection verworfen wird</param>
		protected RepositoryBase( IDbConnection connection, bool disposeConnection = true)
			: this(new DatabaseConnection(connection, disposeConnection), true)
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="connection">Zu verwendende Datenbank-Connection</param>
		/// <param name="disposeConnection">Bestimmt, ob die Connection verworfen wird, wenn das Repository verworfen wird</param>
		protected RepositoryBase(IDatabaseConnection connection, bool disposeConnection = false)
		{
			// The connection may be null. Dispose allows for that, but GetConnection hands null on
			// unchanged.
			_connection = connection;
			_disposeConnection = disposeConnection;
		}
		#endregion

		#region IDisposable Member

		/// <summary>
		/// Verwirft diese Instanz
		/// </summary>
		public void Dispose()
		{
			// Dispose(true) frees the connection if this repository owns it. The finalizer is
			// suppressed because nothing is left to release.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Gibt die Datenbank-Verbindung zurück
		/// </summary>
		/// <returns>Datenbank-Connection</returns>
		protected IDatabaseConnection GetConnection()
		{
			return _connection;
		}

		/// <summary>
		/// Verwirft diese Instanz - kann von abgeleiteten Klassen überschrieben werden
		/// </summary>
		/// <param name="disposing"><var>true</var>, wenn verwaltete Ressourcen verworfen werden sollen; andernfalls <var>false</var></param>
		protected virtual void Dispose(bool disposing)
		{
			// A connection passed in as IDatabaseConnection is kept open by default. The factory
			// and IDbConnection constructors always wrap the connection, and the repository owns
			// that wrapper.
			if (disposing && _disposeConnection)
				_connection?.Dispose();
		}
	}
}
