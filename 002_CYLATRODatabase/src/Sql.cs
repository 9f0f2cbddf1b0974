using System.Diagnostics.CodeAnalysis;
using log4net;

namespace CYLATRO.Database
{
	[ExcludeFromCodeCoverage]
	public static class Sql
	{
		private static ILog _registeredLogger;
		private static readonly ILog defaultLogger = LogManager.GetLogger(typeof(Sql));
		private static readonly ILog defaultErrorOnlyLogger = new ErrorOnlyLogger(defaultLogger);

		/// <summary>
		/// These limits are mutable statics shared by the whole process; a change affects all
		/// callers at once.
		/// </summary>
		public static int MultipleInsertChunkSize = 10;
		public static int MaxParametersCount = 2000;
		public static int MaxNumberOfParametersInInserts = 350;

		/// <summary>
		/// Default Timeout in seconds which is supposed to be used for long running SQL queries.
		/// </summary>
		public const int DefaultTimeoutLongRunning = 7200;

		/// <summary>
		/// Default Timeout in seconds which is supposed to be used for regular SQL queries.
		/// </summary>
		public const int DefaultTimeout = DefaultTimeoutLongRunning;


		#region ColumnInformation

		/// <summary>
		/// Default precision/length of a numeric or decimal column in the database.
		/// </summary>
		public const int ConstMetaDataDecimalColumnDefaultPrecision = 25;

		/// <summary>
		/// Default scale/decimal places of a numeric or decimal column in the database.
		/// </summary>
		public const int ConstMetaDataDecimalColumnDefaultScale = 13;

		#endregion

		public static ILog Logger => _registeredLogger ?? defaultLogger;

		/// <summary>
		/// Full query logging applies only when explicitly allowed; every other option wraps the
		/// logger so it records errors only.
		/// </summary>
		public static ILog GetLogger(DbLoggingOptions loggingOptions)
		{
			switch(loggingOptions)
			{
				case DbLoggingOptions.AllowQueryLoggingIfAvailable:
					return Logger;
				default:
					if(_registeredLogger != null)
					{
						// A new wrapper is made on each call because the registered logger can
						// change at any time.
						return new ErrorOnlyLogger(_registeredLogger);
					}
					else
					{
						return defaultErrorOnlyLogger;
					}
			}
		}

		/// <summary>
		/// Passing null falls back to the default log4net logger. The write is not synchronized.
		/// </summary>
		public static void Register(ILog registeredLogger)
		{
			_registeredLogger = registeredLogger;
		}
	}
}
