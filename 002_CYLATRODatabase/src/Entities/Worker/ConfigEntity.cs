/*
 * Exposes the base entity's nullable integer RequestStatus and RequestSource columns as typed enum
 * properties, casting in both directions so that a null column reads as a null enum.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Worker
{
	public class ConfigEntity : ConfigEntityBase
	{
		public WorkerRequest? Request
		{
			// A stored number with no matching WorkerRequest member still casts without error and
			// yields an unnamed enum value.
			get => RequestStatus.HasValue ? (WorkerRequest)RequestStatus.Value : (WorkerRequest?)null;
			set => RequestStatus = (int?)value;
		}

		public WorkerRequestSource? Source
		{
			get => RequestSource.HasValue ? (WorkerRequestSource)RequestSource.Value : (WorkerRequestSource?)null;

			set => RequestSource = (int?)value;
		}
	}
}
