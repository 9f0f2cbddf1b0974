using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CYLATRO.Database.Commands.Factories;
using CYLATRO.Domain.Base.Collections;
using CYLATRO.Shared.ChangeTracking;

namespace CYLATRO.Database.Repositories
{
	/// <summary>
	/// Kapselt die persistente Speicherung der Entitäten eines Typs
	/// </summary>
	/// <typeparam name="TEntity">Typ der zu persistierenden Entitäten</typeparam>
	public partial class EntityRepository<TEntity> : RepositoryBase
		where TEntity : new()
	{
		/// <summary>
		/// Factory zum Erzeugen von Commands zum Laden, Speichern und Löschen von Entitäten
		/// </summary>
		private readonly EntityDbCommandFactory<TEntity> _commandFactory;

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="connection">Zu verwendende Datenbank-Connection</param>
		public EntityRepository( IDatabaseConnection connection )
			: this(connection, typeof(TEntity))
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="connection">Zu verwendende Datenbank-Connection</param>
		/// <param name="derivedType">Abgeleiteter Type</param>
		public EntityRepository( IDatabaseConnection connection, Type derivedType )
			: base(connection)
		{
			// The command factory is built from the derived type rather than TEntity, so the
			// mapping of a subtype can be used while the repository stays typed to its base.
			_commandFactory = new EntityDbCommandFactory<TEntity>(derivedType);
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="factory">Zu verwendende Factory für die Datenbank-Connection</param>
		public EntityRepository( DbConnectionFactory factory )
			: this(factory, typeof(TEntity))
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories
		/// </summary>
		/// <param name="factory">Zu verwendende Factory für die Datenbank-Connection</param>
		/// <param name="derivedType">Abgeleiteter Type</param>
		public EntityRepository( DbConnectionFactory factory, Type derivedType)
			: base(factory)
		{
			_commandFactory = new EntityDbCommandFactory<TEntity>(derivedType);
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories.
		/// </summary>
		/// <param name="connection">Zu verwendende ADO.NET-Connection</param>
		/// <param name="disposeConnection">Bestimmt, ob die Connection mit dem Repository verworfen wird</param>
		public EntityRepository( IDbConnection connection, bool disposeConnection )
			: this(connection, typeof(TEntity), disposeConnection)
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz dieses Repositories.
		/// </summary>
		/// <param name="connection">Zu verwendende ADO.NET-Connection</param>
		/// <param name="derivedType">Abgeleiteter Type</param>
		/// <param name="disposeConnection">Bestimmt, ob die Connection mit dem Repository verworfen wird</param>
		public EntityRepository( IDbConnection connection, Type derivedType, bool disposeConnection )
			: base(connection, disposeConnection)
		{
			_commandFactory = new EntityDbCommandFactory<TEntity>(derivedType);
		}

		/// <summary>
		/// Prüft, ob eine Entity in der Datenbank vorhanden ist
		/// </summary>
		/// <param name="entity">Entität, für die die Existenz in der Datenbank geprüft werden soll</param>
		/// <returns></returns>
		public virtual bool Exists(TEntity entity)
		{
			return _commandFactory.GetExistsCommand(entity).Execute(GetConnection());
		}

		/// <summary>
		/// Löscht die angegebenen Elemente
		/// </summary>
		/// <param name="entities">Zu löschende Elemente</param>
		/// <returns>Anzahl der gelöschten Zeilen</returns>
		public virtual int Delete(IEnumerable<TEntity> entities )
		{
			return _commandFactory.GetDeleteCommand(entities).Execute(GetConnection());
		}

		/// <summary>
		/// Aktualisiert die angegebenen Entities in der Datenbank.
		/// </summary>
		/// <param name="entities">Zu aktualisierende Entities</param>
		/// <returns>Anzahl der betroffenen Zeilen</returns>
		public virtual int Update(IEnumerable<TEntity> entities)
		{
			// The timeout of 7200 applies to the whole batch, so large lists of entities can run
			// long without being cut off.
			return _commandFactory.GetUpdateCommand(entities).Execute(GetConnection(), Sql.DefaultTimeout, DbLoggingOptions.Default);
		}

		/// <summary>
		/// Fügt die angegebenen Entities zur Datenbank hinzu
		/// </summary>
		/// <param name="entities">Hinzuzufügende Entities</param>
		/// <returns>Anzahl der betroffenen Zeilen</returns>
		public virtual int Create(IEnumerable<TEntity> entities)
		{
			// Uses the same long timeout as Update, since a create can cover a whole list of
			// entities.
			return _commandFactory.GetCreateCommand(entities).Execute(GetConnection(), Sql.DefaultTimeout, DbLoggingOptions.Default);
		}

		/// <summary>
		/// Lädt alle Entities aus der Datenbank
		/// </summary>
		/// <returns>Geladene Entities</returns>
		public virtual IList<TEntity> FindAll()
		{
			// Loads every row of the mapped table. Properties without a matching column are
			// ignored, and only a single result set is read.
			return ((IDbConnection)GetConnection()).FindAll<TEntity>(MissingPropertiesAction.Ignore, CYLATRO.Database.ResultSetReaders.MultipleResultSetsOption.Single);
		}

		/// <summary>
		/// Synchronisiert die als Parameter angegebene Liste mit den entsprechenden Objekten in der Datenbank
		/// </summary>
		/// <param name="models">Liste der Objekte</param>
		/// <param name="unwrapper">Funktion zur Umwandlung der Models in Entities</param>
		public virtual void SmartSync<TModel>(IList<TModel> models, Func<TModel, TEntity> unwrapper)
		{
			// Falls die Liste den ChangeTracking-Decorator benutzt, kann auf die Informationen direkt zugegriffen werden
			var changeTracking = ChangeTrackingListDecorator.FindChangeTrackingDecorator(models);
			// The decorator is checked first. A list that is both decorated and an IChangeTracker
			// is synced from the decorator's added, modified and deleted items only.
			if (changeTracking != null)
			{
				// The unwrapper runs lazily inside Delete, Update and Create, once for each item
				// as it is enumerated.
				SmartSyncChangeTracking(
					changeTracking.GetAddedItems().Select(unwrapper),
					changeTracking.GetModifiedItems().Select(unwrapper),
					changeTracking.GetDeletedItems().Select(unwrapper));
				// Returning here keeps a tracked list from also going through the full comparison
				// further down.
				return;
			}

			// Wird stattdessen eine List mit IChangeTracker verwendet, dann können die Informationen über das ChangeSet bezogen werden
			var changeTracker = models as IChangeTracker<TModel>;
			if (changeTracker != null)
			{
				// The change set is read once. Both the added and the modified items come from
				// this single snapshot.
				var changeSet = changeTracker.GetChangeSet();

				// An IChangeTracker list with an empty change set writes nothing at all. It does
				// not fall back to SmartSyncSimple, so an untracked edit in such a list is never
				// stored.
				if (!changeSet.IsEmpty())
				{
					SmartSyncChangeTracking(
						changeSet.AddedItems.Select(unwrapper),
						changeSet.ModifiedItems.Select(unwrapper),
						changeSet.DeletedItems.Select(unwrapper));
					// Only untracked lists reach SmartSyncSimple, because the else branch is bound
					// to the tracker check.
					return;
				}
			}
			else
			{
				// Ohne Änderungs-Tracking muss die Anzahl an Elementen und deren Status ausgewertet werden
				SmartSyncSimple(models.Select(unwrapper));
			}
		}

		/// <summary>
		/// Synchronisiert die als Parameter angegebene Liste mit den entsprechenden Objekten in der Datenbank
		/// </summary>
		/// <param name="entities">Liste der Objekte</param>
		public virtual void SmartSync(IList<TEntity> entities)
		{
			// The identity unwrapper lets an entity list go through the same code path as a model
			// list.
			SmartSync(entities, entity => entity);
		}

		/// <summary>
		/// Synchronisiert die als Parameter angegebene Liste mit den entsprechenden Objekten in der Datenbank über ein vorhandenes Database Proxy Interface
		/// </summary>
		/// <param name="models">Liste der Objekte</param>
		public virtual void SmartSync<TModel>(IList<TModel> models) where TModel : IDatabaseProxy<TEntity>
		{
			// Each model hands back its entity through IDatabaseProxy, so callers need no
			// unwrapper of their own.
			SmartSync(models, (model => model.GetEntity()));
		}

		/// <summary>
		/// Gibt den Status einer Entity zurück
		/// </summary>
		/// <param name="entity">Datenbank-Objekt, dessen Status ermittelt werden soll</param>
		/// <returns><see cref="EntityStatus.StatusDirty"/>, wenn die Entity verändert wurde oder keine Änderungsverfolgung unterstützt; andernfalls <see cref="EntityStatus.StatusUnknown"/></returns>
		private static EntityStatus GetEntityStatus(TEntity entity)
		{
			// Entities that do not implement IChangeTracking count as changed, so they are always
			// written.
			var changed = true;

			var tracking = entity as IChangeTracking;
			if (tracking != null) 
				changed = tracking.IsChanged;

			return changed ? EntityStatus.StatusDirty : EntityStatus.StatusUnknown;
		}

		/// <summary>
		/// Führt ein SmartSync unter Ausnutzung der Änderungsnachverfolgung in einer Liste durch
		/// </summary>
		private void SmartSyncChangeTracking(IEnumerable<TEntity> addedItems, IEnumerable<TEntity> modifiedItems, IEnumerable<TEntity> deletedItems)
		{
			// Deletes run before updates and creates. A key that was removed and then added again
			// is deleted before its new row is inserted, so the insert does not hit the old row.
			Delete(deletedItems);
			Update(modifiedItems);
			Create(addedItems);
		}

		/// <summary>
		/// Aufzählung zur Kennzeichnung des aktuellen Status einer Entity
		/// </summary>
		private enum EntityStatus
		{
            /// <summary>
            /// Unbekannter Zustand
            /// </summary>
            StatusUnknown = 0,
            /// <summary>
            /// Daten wurden bisher nicht verändert
            /// </summary>
			StatusUnchanged = 1,

            /// <summary>
            /// Daten wurden bereits verändert
            /// </summary>
            StatusDirty = 2,
		}
	}
}
