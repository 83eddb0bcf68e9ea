/*
 * Monitoring event payload that records why a payment failed, stored as JSON.
 */
using System.Runtime.Serialization;

namespace Quarimex.Pos.Domain.BO.Monitoring
{
	[DataContract]
	public class FailedPaymentEvent
	{
		[DataMember]
		public FailedPaymentReason Reason { get; set; }
	}
}
