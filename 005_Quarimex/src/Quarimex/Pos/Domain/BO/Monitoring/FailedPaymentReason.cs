/*
 * The reason type that FailedPaymentEvent records for a failed payment.
 */
namespace Quarimex.Pos.Domain.BO.Monitoring
{
	public enum FailedPaymentReason
	{
	}
}
