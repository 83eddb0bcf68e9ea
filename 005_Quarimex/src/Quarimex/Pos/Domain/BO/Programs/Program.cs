using System;

namespace Quarimex.Pos.Domain.BO.Programs
{
	/// <summary>
	/// A loyalty program; an external one comes from the POS API with its revision.
	/// </summary>
	public class Program
	{
		public Guid Id { get; set; }

		public string Name { get; set; }

		public bool IsActive { get; set; }

		public DateTime ServiceFrom { get; set; }

		public DateTime? ServiceTo { get; set; }

		public bool IsExternal { get; set; }

		public long Revision { get; set; }
	}
}
