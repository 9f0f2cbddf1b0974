/*
 * Declares one boolean query asking whether a default output channel is available.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
	public interface IEnsureOutputChannelExistsService
	{
		bool DefaultOutputChannelAvailable();
	}
}
