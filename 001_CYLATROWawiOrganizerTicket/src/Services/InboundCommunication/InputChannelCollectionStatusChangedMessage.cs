/*
 * Defines the messages that report collection progress for one inbound mail channel, each carrying
 * that channel's key from the shared base: started, ended with the created and updated tickets,
 * failed with the exception, and a numeric progress update. Only the update message has an
 * internal constructor, so only code in this assembly can create it.
 */
using System;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication
{
	public abstract class InputChannelCollectionStatusChangedMessageBase
	{
		protected internal InputChannelCollectionStatusChangedMessageBase(
			EmailEingangskanalKey eingangskanalKey)
		{
			EingangskanalKey = eingangskanalKey;
		}

		public EmailEingangskanalKey EingangskanalKey { get; }
	}

	/// <summary>
	/// PostfachName has a setter here, unlike on the ended and failed messages.
	/// </summary>
	public sealed class InputChannelCollectingStarted : InputChannelCollectionStatusChangedMessageBase
	{
		public InputChannelCollectingStarted(EmailEingangskanalKey eingangskanalKey, string postfachName) : base(
			eingangskanalKey)
		{
			PostfachName = postfachName;
		}

		public string PostfachName { get; set; }
	}

	public sealed class InputChannelCollectingEnded : InputChannelCollectionStatusChangedMessageBase
	{
		public InputChannelCollectingEnded(EmailEingangskanalKey eingangskanalKey, string postfachName,
			CreatedAndUpdatedTickets resultingTickets) : base(eingangskanalKey)
		{
			ResultingTickets = resultingTickets;
			PostfachName = postfachName;
		}

		public CreatedAndUpdatedTickets ResultingTickets { get; }
		public string PostfachName { get; }
	}

	public sealed class InputChannelCollectingFailed : InputChannelCollectionStatusChangedMessageBase
	{
		public InputChannelCollectingFailed(EmailEingangskanalKey key, string postfachName, Exception exception) :
			base(key)
		{
			PostfachName = postfachName;
			Exception = exception;
		}

		public string PostfachName { get; }
		public Exception Exception { get; }
	}

	/// <summary>
	/// Carries only the key and a value, with no mailbox name, so receivers can match it to a
	/// channel only by key.
	/// </summary>
	public sealed class InputChannelCollectingUpdated : InputChannelCollectionStatusChangedMessageBase
	{
		internal InputChannelCollectingUpdated(EmailEingangskanalKey eingangskanalKey, double newValue) : base(
			eingangskanalKey)
		{
			NewValue = newValue;
		}

		public double NewValue { get; }
	}
}
