/*
 * Adds nothing to its base, which maps Amazon.tVcsRechnungskorrekturherkunft rows, unique per
 * OrderId and UserId.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	using CYLATRO.Database.Structure;
	
	public class VcsRechnungskorrekturherkunftEntity : VcsRechnungskorrekturherkunftEntityBase
	{
	}
}
