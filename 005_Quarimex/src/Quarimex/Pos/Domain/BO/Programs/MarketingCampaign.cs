/*
 * A stored marketing campaign, linked to its program by ProgramId.
 */
using System;

namespace Quarimex.Pos.Domain.BO.Programs
{
	public class MarketingCampaign
	{
		public Guid Id { get; set; }

		public Guid ProgramId { get; set; }
	}
}
