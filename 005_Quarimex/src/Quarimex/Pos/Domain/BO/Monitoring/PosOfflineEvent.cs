using System.Runtime.Serialization;

namespace Quarimex.Pos.Domain.BO.Monitoring
{
	/// <summary>
	/// A period without connection to Main; End stays null while it lasts.
	/// </summary>
	[DataContract]
	public class PosOfflineEvent
	{
		[DataMember]
		public string Begin { get; set; }

		[DataMember]
		public string End { get; set; }
	}
}
